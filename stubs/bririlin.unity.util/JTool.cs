// Stand-in for the framework's JTool: Java-style multi-dimensional (jagged) array creation.
namespace bririlin.unity.util
{
	using System;

	public class JTool
	{
		// MakeArray<int[][]>(2, 4) or MakeArray<int[][]>(new int[] { 2, 4 }); missing inner sizes leave nulls.
		public static T MakeArray<T>(params object[] sizes)
		{
			int[] dims = sizes.Length == 1 && sizes[0] is int[] a ? a : Array.ConvertAll(sizes, Convert.ToInt32);
			return (T)(object)Make(typeof(T), dims, 0);
		}

		private static Array Make(Type type, int[] dims, int d)
		{
			Type elem = type.GetElementType();
			Array array = Array.CreateInstance(elem, dims[d]);
			if (elem.IsArray && d + 1 < dims.Length)
			{
				for (int i = 0; i < dims[d]; i++)
				{
					array.SetValue(Make(elem, dims, d + 1), i);
				}
			}
			return array;
		}
	}
}
