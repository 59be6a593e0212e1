namespace game
{
	using java.util;

	// 経路探索のノード: 隣接先(MoveNode)、接続タイプ、コスト（JInteger）
	public class MoveNode
	{
		public int[] address_;
		public Vector edgesTo_;
		public Vector edgesType_;
		public Vector edgesCost_;

		public MoveNode(int x, int y)
		{
			address_ = new int[] { x, y };
			edgesTo_ = new Vector();
			edgesType_ = new Vector();
			edgesCost_ = new Vector();
		}
	}
}
