using System.Reflection;

namespace LorbeRen.Tests
{
	// Reaches a window's private fields and methods, as a test that drives it must.
	internal static class Reach
	{
		public const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static T Get<T>(object target, string name) => (T)target.GetType().GetField(name, Any).GetValue(target);

		public static void Set(object target, string name, object value) => target.GetType().GetField(name, Any).SetValue(target, value);

		public static object Call(object target, string name, params object[] args) => target.GetType().GetMethod(name, Any).Invoke(target, args);
	}
}
