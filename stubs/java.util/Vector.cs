// Stand-in for java.util.Vector (the Java-port list): a growable list of objects.
namespace java.util
{
	using System.Collections.Generic;

	public class Vector
	{
		private readonly List<object> list_ = new List<object>();

		public void AddElement(object o)
		{
			list_.Add(o);
		}

		public object ElementAt(int index)
		{
			return list_[index];
		}

		public int Size()
		{
			return list_.Count;
		}

		public void InsertElementAt(object o, int index)
		{
			list_.Insert(index, o);
		}

		public bool RemoveElement(object o)
		{
			int i = IndexOf(o);
			if (i < 0)
			{
				return false;
			}
			list_.RemoveAt(i);
			return true;
		}

		public void RemoveElementAt(int index)
		{
			list_.RemoveAt(index);
		}

		public void SetElementAt(object o, int index)
		{
			list_[index] = o;
		}

		public int IndexOf(object o)
		{
			for (int i = 0; i < list_.Count; i++)
			{
				if (object.Equals(list_[i], o))
				{
					return i;
				}
			}
			return -1;
		}

		public object FirstElement()
		{
			return list_[0];
		}

		public object LastElement()
		{
			return list_[list_.Count - 1];
		}

		public void RemoveAllElements()
		{
			list_.Clear();
		}
	}
}
