/*
 * Contract for objects that carry a settable string identifier.
 */
namespace Enterprise.Configuration.Subsets
{
	public interface IIdentifiable
	{
		string Id { get; set; }
	}
}
