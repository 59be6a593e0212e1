// Stand-in for the framework/SDK type bririlin.unity.m3d4.util3d.Vector3D: a placeholder until it is written.
namespace bririlin.unity.m3d4.util3d
{
	public class Vector3D
	{
	}
}
