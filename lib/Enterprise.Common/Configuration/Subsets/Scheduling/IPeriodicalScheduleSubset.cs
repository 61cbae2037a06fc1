/*
 * Empty interface; it declares no members of its own.
 */
namespace Enterprise.Configuration.Subsets.Scheduling
{
	public interface IPeriodicalScheduleSubset
	{
	}
}
