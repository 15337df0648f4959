/*
 * The six kinds of value a JSON value can hold: string, number, object, array, boolean or null.
 */
using System;

namespace Boomlagoon.JSON
{
	public enum JSONValueType
	{
		String,
		Number,
		Object,
		Array,
		Boolean,
		Null
	}
}
