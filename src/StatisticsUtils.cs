/*
 * Adjusts integer percentages so they sum to 100 by adding the whole shortfall or excess to the
 * largest value. The passed array is modified and returned.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System.Collections.Generic;
	using System.Linq;

	public static class StatisticsUtils
	{
		public static int[] AdjustPercentagesToGiveExactlyOneHundredTotal(params int[] values)
		{
			var differenceBetweenSumOfVauesAndOneHundred = 100 - values.Sum();
			// A difference of 100 means the sum is 0, for example all zeros or an empty array, and
			// the values are returned unchanged. For [33, 33, 33] the difference is 1, giving [34,
			// 33, 33].
			if (differenceBetweenSumOfVauesAndOneHundred == 0 || differenceBetweenSumOfVauesAndOneHundred == 100)
			{
				return values;
			}

			var indexOfMaxElement = GetIndexOfMaxElement(values);
			values[indexOfMaxElement] += differenceBetweenSumOfVauesAndOneHundred;

			return values;
		}

		private static int GetIndexOfMaxElement(IEnumerable<int> values)
		{
			var valuesAndorigianalIndexes =
					from value
					in values
					select new
						{
							// Index is the position of the first element equal to this value, and
							// OrderByDescending is stable, so with ties the first maximum is
							// chosen.
							Index = values.TakeWhile(element => element != value).Count(),
							Value = value
						};

			var valueAndIndex = valuesAndorigianalIndexes.OrderByDescending(item => item.Value)
				.First();

			return valueAndIndex.Index;
		}
	}
}
