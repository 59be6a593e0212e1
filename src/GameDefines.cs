public class GameDefines
{
}
