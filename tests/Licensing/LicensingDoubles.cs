namespace Enterprise.Ui.Mmc.Presentation.Tests.Licensing
{
	using System;
	using System.Collections.Generic;
	using Enterprise.Common;
	using Enterprise.Common.Licensing;
	using Enterprise.Common.LiteContainer;
	using Enterprise.Eka.Interfaces.Licensing;
	using Enterprise.Ui.Mmc.InputServices;

	/// <summary>A caller's licensing provider that refuses every key; it reports the status data it is fed.</summary>
	public sealed class RefusingLicensingProvider : ILicensingProvider
	{
		public readonly List<string> Calls = new List<string>();

		public LicensingStatusInfo2 Status { get; set; }

		public LicenseOperationStatusCode RefusalCode { get; set; } = LicenseOperationStatusCode.InvalidKey;

		public LicensingStatusInfo2 GetLicensingStatusInfo() => Status;

		public LicenseOperationResult ChangeActiveKey(byte[] keyContent) => Refuse("active", keyContent);

		public LicenseOperationResult ChangeAdditionalKey(byte[] keyContent) => Refuse("additional", keyContent);

		public void RemoveActiveKey()
		{
			Calls.Add("remove active");
			Status = new LicensingStatusInfo2(LicensingData.AbsentKey(), Status.AdditionalKey, null);
		}

		public void RemoveAdditionalKey()
		{
			Calls.Add("remove additional");
			Status = new LicensingStatusInfo2(Status.ActiveKey, LicensingData.AbsentKey(), Status.InvalidityReason);
		}

		private LicenseOperationResult Refuse(string key, byte[] keyContent)
		{
			Calls.Add(key + " " + Convert.ToBase64String(keyContent));
			return new LicenseOperationResult(LicenseOperationStatus.Error, RefusalCode);
		}
	}

	/// <summary>Status data fed to the views, as LicensingDesignTime does.</summary>
	public static class LicensingData
	{
		public static LicenseKeyInfo2 InstalledKey(DateTime expiration, string serial = "0038-000451-0F7A") =>
			new LicenseKeyInfo2(LicenseKeyType.Ekom, expiration, 0, "Contoso", 50, serial, true, 40, false,
				DateTime.MinValue, SubscriptionInfo.Absent, string.Empty, string.Empty);

		public static LicenseKeyInfo2 AbsentKey() =>
			new LicenseKeyInfo2(LicenseKeyType.Stub, default(DateTime), 0, string.Empty, 0, Guid.Empty.ToString(), false, 0,
				false, DateTime.MinValue, SubscriptionInfo.Absent, string.Empty, string.Empty);
	}

	/// <summary>The caller's services: a chosen file, an answer to each question, an inline progress display; what is asked is recorded.</summary>
	public sealed class CallerServices : IFilePathRequester, IConfirmationRequester, ILiteContainerContentManager, IOperationProgressReporterFacility, IOperationProgressReporter
	{
		public readonly List<string> Asked = new List<string>();

		public string ChosenFile { get; set; }

		public bool Confirms { get; set; }

		public void RequestFilePath(Action<string> filePathProvidedContinuation) => RequestFilePath(string.Empty, string.Empty, filePathProvidedContinuation);

		public void RequestFilePath(string pathSuggestion, string filter, Action<string> filePathProvidedContinuation)
		{
			Asked.Add(filter);
			filePathProvidedContinuation(ChosenFile);
		}

		public void RequestConfirmation(string question, Action confirmationGrantedContinuation, ConfirmationDefaultMessageBoxButton defaultButton)
		{
			Asked.Add(question + " " + defaultButton);
			if (Confirms)
			{
				confirmationGrantedContinuation();
			}
		}

		public void Manage(object content)
		{
		}

		public IOperationProgressReporter CreateProgressReporter(string operationTitle, OperationCancellationMode cancellationMode)
		{
			Asked.Add(operationTitle);
			return this;
		}

		public void RunProgressReporter(IOperationProgressReporter progressReporter)
		{
		}

		public int TotalWork { get; set; }

		public bool ShouldStop => false;

		public string CurrentStageCaption { get; set; }

		public void ReportCompletion()
		{
		}

		public void Dispose()
		{
		}
	}
}
