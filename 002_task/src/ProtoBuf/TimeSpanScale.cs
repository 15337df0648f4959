/*
 * Units a time span can be scaled in, with MinMax set apart at 15.
 */
namespace ProtoBuf
{
	internal enum TimeSpanScale
	{
		Days,
		Hours,
		Minutes,
		Seconds,
		Milliseconds,
		Ticks,
		MinMax = 15
	}
}
