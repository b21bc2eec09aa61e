// Stand-in for Boo's runtime (Boo.Lang): only the member that src/Point.cs calls.
namespace Boo.Lang.Runtime {

public static class RuntimeServices {
	/// <summary>
	/// Applies the named operator as the operands' runtime types choose it; op_Addition is the one
	/// that is called.
	/// </summary>
	public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs) {
		if (operatorName != "op_Addition")
			throw new System.NotSupportedException(operatorName);
		return (dynamic)lhs + (dynamic)rhs;
	}
}
}
