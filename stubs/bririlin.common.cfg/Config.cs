// Stand-in for the framework/SDK type bririlin.common.cfg.Config: a placeholder until it is written.
namespace bririlin.common.cfg
{
	public class Config
	{
	}
}
