// Namespaces that the game's files import and from which they use nothing: declared empty so that the imports compile.
namespace Beltelio { }
namespace bririlin.common.connector { }
namespace bririlin.common.main { }
namespace bririlin.unity.device { }
namespace bririlin.unity.geom { }
namespace bririlin.unity.m4 { }
namespace bririlin.unity.scene { }
namespace bririlin.unity.util2d { }
namespace images { }
namespace proto { }
namespace start { }
namespace view { }
