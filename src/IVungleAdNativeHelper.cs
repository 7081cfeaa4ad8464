/// <summary>
/// Creates a native object from a class and factory method name, then invokes its methods by name.
/// </summary>
public interface IVungleAdNativeHelper {
	void CreateInstance (string className, string instanceMethod);
	void Call (string methodName, params object[] args);
	void Call (string methodName, string signature, object arg);
	ReturnType Call<ReturnType> (string methodName, params object[] args);
}
