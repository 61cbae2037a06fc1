/*
 * Settings subset with a single settable string path for log files.
 */
namespace Enterprise.Configuration.Subsets.Logging
{
	public interface ILoggerFolderSettingsSubset
	{
		string LogsFolderPath { get; set; }
	}
}
