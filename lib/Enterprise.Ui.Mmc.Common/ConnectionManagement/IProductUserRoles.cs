namespace Enterprise.Ui.Mmc.ConnectionManagement
{
	/// <summary>
	/// The product roles of the current user.
	/// </summary>
	public interface IProductUserRoles
	{
		bool HasUserAccess();
	}
}
