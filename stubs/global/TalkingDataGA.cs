// Stand-in for the framework/SDK type TalkingDataGA: a placeholder until it is written.
public class TalkingDataGA
{
}
