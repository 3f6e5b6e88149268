using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	// The one T of the scene, found again once the scene that held it is unloaded.
	public static T Instance
	{
		get
		{
			if (!instance)
				instance = FindObjectOfType<T>();
			return instance;
		}
	}
}
