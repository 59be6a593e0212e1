// Stand-in for the framework's Vector3D: a 3D vector of floats.
namespace bririlin.unity.m3d4.util3d
{
	public class Vector3D
	{
		public float x_;
		public float y_;
		public float z_;

		public void Set(Vector3D v)
		{
			x_ = v.x_;
			y_ = v.y_;
			z_ = v.z_;
		}

		public void Add(Vector3D v)
		{
			x_ += v.x_;
			y_ += v.y_;
			z_ += v.z_;
		}
	}
}
