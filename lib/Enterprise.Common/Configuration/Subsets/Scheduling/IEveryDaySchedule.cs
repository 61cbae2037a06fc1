/*
 * Empty interface; it declares no members, and implementers add nothing through it.
 */
namespace Enterprise.Configuration.Subsets.Scheduling
{
	public interface IEveryDaySchedule
	{
	}
}
