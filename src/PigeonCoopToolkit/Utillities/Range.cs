/*
 * Serializable float interval; WithinRange includes both ends and returns false for every value
 * when Min exceeds Max.
 */
using System;

namespace PigeonCoopToolkit.Utillities
{
	[Serializable]
	public class Range
	{
		public float Min;
		public float Max;

		public bool WithinRange(float value)
		{
			return (Min <= value && Max >= value);
		}
	}
}
