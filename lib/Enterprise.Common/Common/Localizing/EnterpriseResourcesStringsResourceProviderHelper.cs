/*
 * Wraps each product text key in a typed extension method of IResourceProvider, so callers write
 * resourceProvider.GetString_Common_Cancel() instead of a string key. Each method passes the key
 * its name ends with to GetString and returns that text unchanged. The methods that take an
 * argument use the text as a composite format with the argument in {0}. Nothing is cached: every
 * call reads through the provider, so the texts follow that provider's culture. With
 * ResourceProviderLoopback, a method without an argument returns its own key.
 */
namespace Enterprise.Common.Localizing
{
	using System.Globalization;

	/// <summary>
	/// Reads each text of the product's resource strings (Enterprise.Resources.Strings) by its key.
	/// </summary>
	public static class EnterpriseResourcesStringsResourceProviderHelper
	{
		/// <summary>
		/// Every method without an argument follows this pattern: its name's suffix is the key, and
		/// when the provider has no text for it, which IResourceProvider allows, null goes back to
		/// the caller.
		/// </summary>
		public static string GetString_AdObjectsList_ObjectCannotBeResolved(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("AdObjectsList_ObjectCannotBeResolved");
		}

		public static string GetString_AdObjectsList_ObjectResolving(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("AdObjectsList_ObjectResolving");
		}

		public static string GetString_AdvancedProtection_PasswordInvalid(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("AdvancedProtection_PasswordInvalid");
		}

		/// <summary>
		/// The text is a composite format whose {0} takes the total page count as already formatted
		/// text; CurrentCulture has no effect on a string argument, which is inserted as is. When
		/// the key has no text, string.Format gets a null format and throws ArgumentNullException,
		/// and a text that asks for {1} throws FormatException.
		/// </summary>
		public static string GetString_Backup_CurrentPageShouldBeBetween(this IResourceProvider resourceProvider, string totalPages)
		{
			// Example: with ResourceProviderLoopback the format is the key itself, which has no
			// placeholder, so the result is "Backup_CurrentPageShouldBeBetween" whatever
			// totalPages holds.
			return string.Format(CultureInfo.CurrentCulture, resourceProvider.GetString("Backup_CurrentPageShouldBeBetween"), totalPages);
		}

		public static string GetString_Backup_CurrentPageShouldNotBeNegative(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Backup_CurrentPageShouldNotBeNegative");
		}

		public static string GetString_Common_Cancel(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Common_Cancel");
		}

		/// <summary>
		/// Same composite pattern: the error text fills {0}, and a null error is inserted as empty
		/// text by string.Format.
		/// </summary>
		public static string GetString_Common_EditableListImportContentError(this IResourceProvider resourceProvider, string error)
		{
			return string.Format(CultureInfo.CurrentCulture, resourceProvider.GetString("Common_EditableListImportContentError"), error);
		}

		public static string GetString_Common_Hide(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Common_Hide");
		}

		/// <summary>
		/// This key and the next are separate texts, and the caller picks between them.
		/// </summary>
		public static string GetString_Common_NavigateAwayFromUnsavedPaneText(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Common_NavigateAwayFromUnsavedPaneText");
		}

		public static string GetString_Common_NavigateAwayFromUnsavedPaneWithInvalidDataText(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Common_NavigateAwayFromUnsavedPaneWithInvalidDataText");
		}

		public static string GetString_Common_ProductName(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Common_ProductName");
		}

		public static string GetString_Common_SavingResultPaneDataCaption(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Common_SavingResultPaneDataCaption");
		}

		/// <summary>
		/// The validation error fills {0}; like every formatting wrapper here, it throws instead of
		/// returning null when the key has no text.
		/// </summary>
		public static string GetString_Common_ValidationError(this IResourceProvider resourceProvider, string validationError)
		{
			return string.Format(CultureInfo.CurrentCulture, resourceProvider.GetString("Common_ValidationError"), validationError);
		}

		public static string GetString_CytazoAgreement_DialogCaption(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("CytazoAgreement_DialogCaption");
		}

		/// <summary>
		/// This key, the next one and OutboundMailSenderIsNotSet carry no group prefix, unlike most
		/// keys here, which read Group_Name.
		/// </summary>
		public static string GetString_EmptyAdministrationEmailAddresses(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("EmptyAdministrationEmailAddresses");
		}

		public static string GetString_EmptySmtpSettings(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("EmptySmtpSettings");
		}

		/// <summary>
		/// Two independent keys; a caller that shows both reads each one separately.
		/// </summary>
		public static string GetString_Error_ProductIsCorrupted(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Error_ProductIsCorrupted");
		}

		public static string GetString_Error_ProductShouldBeReinstalled(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Error_ProductShouldBeReinstalled");
		}

		/// <summary>
		/// Like the pair above, these two are separate texts that a caller combines as it needs.
		/// </summary>
		public static string GetString_Error_DomainControllerUnavailable(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Error_DomainControllerUnavailable");
		}

		public static string GetString_Error_CheckDomainControllerConnection(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Error_CheckDomainControllerConnection");
		}

		public static string GetString_Filter_TextIsEmpty(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Filter_TextIsEmpty");
		}

		/// <summary>
		/// The licensing texts that follow take no argument, so each returns the provider's text or
		/// null.
		/// </summary>
		public static string GetString_Licensing_AddLicense(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_AddLicense");
		}

		public static string GetString_Licensing_DeleteLicenseQuestion(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_DeleteLicenseQuestion");
		}

		public static string GetString_Licensing_Filter_Title(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_Filter_Title");
		}

		public static string GetString_Licensing_LicenseOperationRunning(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_LicenseOperationRunning");
		}

		public static string GetString_Licensing_ReplaceLicense(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_ReplaceLicense");
		}

		public static string GetString_Logging_FolderSettingInvalidPath(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Logging_FolderSettingInvalidPath");
		}

		/// <summary>
		/// The user name fills {0}; the opened and closed wrappers share this shape and differ only
		/// in their key.
		/// </summary>
		public static string GetString_MmcConsole_Closed(this IResourceProvider resourceProvider, string userName)
		{
			return string.Format(CultureInfo.CurrentCulture, resourceProvider.GetString("MmcConsole_Closed"), userName);
		}

		public static string GetString_MmcConsole_ErrorOpeningSecondInstance(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("MmcConsole_ErrorOpeningSecondInstance");
		}

		public static string GetString_MmcConsole_Opened(this IResourceProvider resourceProvider, string userName)
		{
			return string.Format(CultureInfo.CurrentCulture, resourceProvider.GetString("MmcConsole_Opened"), userName);
		}

		/// <summary>
		/// The three navigation texts are plain lookups; none of them formats anything.
		/// </summary>
		public static string GetString_Navigation_Back(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Navigation_Back");
		}

		public static string GetString_Navigation_Next(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Navigation_Next");
		}

		public static string GetString_Navigation_Finish(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Navigation_Finish");
		}

		public static string GetString_Notifications_MailTemplate_BodyCannotBeEmpty(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Notifications_MailTemplate_BodyCannotBeEmpty");
		}

		public static string GetString_Notifications_MailTemplate_SubjectCannotBeEmpty(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Notifications_MailTemplate_SubjectCannotBeEmpty");
		}

		/// <summary>
		/// The template name fills {0} of the window title; a title text with no placeholder
		/// ignores the name.
		/// </summary>
		public static string GetString_Notifications_MailTemplate_WindowTitle(this IResourceProvider resourceProvider, string templateName)
		{
			return string.Format(CultureInfo.CurrentCulture, resourceProvider.GetString("Notifications_MailTemplate_WindowTitle"), templateName);
		}

		public static string GetString_OutboundMailSenderIsNotSet(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("OutboundMailSenderIsNotSet");
		}

		/// <summary>
		/// Takes the total page count as text for {0}, the same shape as the backup page wrapper
		/// above.
		/// </summary>
		public static string GetString_PageableViewModel_Information(this IResourceProvider resourceProvider, string totalPages)
		{
			return string.Format(CultureInfo.CurrentCulture, resourceProvider.GetString("PageableViewModel_Information"), totalPages);
		}

		public static string GetString_Report_LoadingReport(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Report_LoadingReport");
		}

		public static string GetString_Reports_EmptyAdditionalEmailAddresses(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Reports_EmptyAdditionalEmailAddresses");
		}

		public static string GetString_RootPane_AddServerDialogCaption(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("RootPane_AddServerDialogCaption");
		}

		public static string GetString_RootPane_DisableDiagnostics(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("RootPane_DisableDiagnostics");
		}

		public static string GetString_RootPane_EnableDiagnostics(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("RootPane_EnableDiagnostics");
		}

		public static string GetString_RootPane_InvalidHostName(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("RootPane_InvalidHostName");
		}

		/// <summary>
		/// This wrapper and the next both take one string for {0}; only the parameter names,
		/// serverName and hostName, tell which value each text expects.
		/// </summary>
		public static string GetString_RootPane_ServerOnHost(this IResourceProvider resourceProvider, string serverName)
		{
			return string.Format(CultureInfo.CurrentCulture, resourceProvider.GetString("RootPane_ServerOnHost"), serverName);
		}

		public static string GetString_RootPane_ServerOnHostDetailed(this IResourceProvider resourceProvider, string hostName)
		{
			return string.Format(CultureInfo.CurrentCulture, resourceProvider.GetString("RootPane_ServerOnHostDetailed"), hostName);
		}

		/// <summary>
		/// The two license key info texts take no argument; each is a plain lookup.
		/// </summary>
		public static string GetString_Server_LicenseBackupKeyInfo(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Server_LicenseBackupKeyInfo");
		}

		public static string GetString_Server_LicenseCurrentKeyInfo(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Server_LicenseCurrentKeyInfo");
		}

		/// <summary>
		/// The three log texts that follow are plain lookups with no argument.
		/// </summary>
		public static string GetString_Server_LogCustom(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Server_LogCustom");
		}

		public static string GetString_Server_LogMaximum(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Server_LogMaximum");
		}

		public static string GetString_Server_LogMinimum(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Server_LogMinimum");
		}

		/// <summary>
		/// LicensingLocalizationHelpers.GetExpirationDateString reads this text for an installed
		/// key whose expiration date falls on DateTime.MaxValue's date.
		/// </summary>
		public static string GetString_Licensing_ExpirationUnlimited(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_ExpirationUnlimited");
		}

		public static string GetString_Licensing_KeyType_Ekom(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_KeyType_Ekom");
		}

		public static string GetString_Licensing_KeyType_Stub(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_KeyType_Stub");
		}

		public static string GetString_Licensing_InvalidityReason_LicensesCountMismatch(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_InvalidityReason_LicensesCountMismatch");
		}

		/// <summary>
		/// These four supply LicenseOperationStatusCodeEnumLocalizer, one per status code. A null
		/// from any of them becomes that code's dictionary value, so GetLocalizedString returns
		/// null for that code without throwing.
		/// </summary>
		public static string GetString_Licensing_OperationStatusCode_Success(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_OperationStatusCode_Success");
		}

		public static string GetString_Licensing_OperationStatusCode_InvalidKey(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_OperationStatusCode_InvalidKey");
		}

		public static string GetString_Licensing_OperationStatusCode_KeyExpired(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_OperationStatusCode_KeyExpired");
		}

		public static string GetString_Licensing_OperationStatusCode_KeyExpiresSoon(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("Licensing_OperationStatusCode_KeyExpiresSoon");
		}

		/// <summary>
		/// The six schedule type texts take no argument; each is read by its key as is.
		/// </summary>
		public static string GetString_ScheduleTypes_Manual(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("ScheduleTypes_Manual");
		}

		public static string GetString_ScheduleTypes_Periodically(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("ScheduleTypes_Periodically");
		}

		public static string GetString_ScheduleTypes_Daily(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("ScheduleTypes_Daily");
		}

		public static string GetString_ScheduleTypes_DaysOfWeek(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("ScheduleTypes_DaysOfWeek");
		}

		public static string GetString_ScheduleTypes_Weekly(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("ScheduleTypes_Weekly");
		}

		public static string GetString_ScheduleTypes_Monthly(this IResourceProvider resourceProvider)
		{
			return resourceProvider.GetString("ScheduleTypes_Monthly");
		}
	}
}
