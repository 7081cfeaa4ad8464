/*
 * Holds one Java object, got from a static factory method of a named class, and forwards method
 * calls to it with or without a return value.
 */
using UnityEngine;

public class VungleAdNativeHelper : IVungleAdNativeHelper {
	private AndroidJavaObject _instance = null;

	/// <summary>
	/// Must run before any Call, which uses _instance.
	/// </summary>
	public void CreateInstance (string className, string instanceMethod) {
		_instance = new AndroidJavaClass (className).CallStatic<AndroidJavaObject> (instanceMethod);
	}

	public void Call (string methodName, params object[] args) {
		_instance.Call (methodName, args);
	}

	public void Call (string methodName, string signature, object arg) {
		_instance.Call (methodName, arg);
	}

	public ReturnType Call<ReturnType> (string methodName, params object[] args) {
		return _instance.Call<ReturnType> (methodName, args);
	}
}
