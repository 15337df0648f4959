/*
 * Wire types where values 0 to 5 follow protobuf numbering; SignedVariant (8) lies outside that
 * range.
 */
using System;

namespace ProtoBuf
{
	public enum WireType
	{
		None = -1,
		Variant,
		Fixed64,
		String,
		StartGroup,
		EndGroup,
		Fixed32,
		SignedVariant = 8
	}
}
