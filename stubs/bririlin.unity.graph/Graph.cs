// Stand-in for the framework/SDK type bririlin.unity.graph.Graph: a placeholder until it is written.
namespace bririlin.unity.graph
{
	public class Graph
	{
	}
}
