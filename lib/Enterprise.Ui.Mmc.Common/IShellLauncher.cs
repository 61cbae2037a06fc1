namespace Enterprise.Ui.Mmc
{
	/// <summary>
	/// Opens a file or URL with the program the shell associates with it.
	/// </summary>
	public interface IShellLauncher
	{
		void Launch(string path);
	}
}
