/*
 * When no instance is cached, Instance finds a scene object of type T, caches it, and logs an
 * error if none exists.
 */
using UnityEngine;

public class SingletonMonoBehaviour< T > : MonoBehaviour 
	where T : MonoBehaviour
{
	// インスタンス
	private static T instance;
	
	public static T Instance {
		get {
			if(instance == null ){
				// オブジェクトを探してキャスト
				instance = (T) FindObjectOfType (typeof(T));
				//ゲーム中に呼ばれた時にエラーが入るとくそだるいので赤で
				if (instance == null) {	
					Debug.LogError (typeof(T) + "is nothing");
				}
			}
			Debug.Log("a");
			return instance; 
		}
	}
}
