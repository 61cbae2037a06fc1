namespace Enterprise.Ui.Mmc.Presentation.Tests.Errors
{
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using System.ServiceModel.Security;
	using Enterprise.Common;
	using Enterprise.Common.Logging;
	using Enterprise.Common.Patterns;
	using Enterprise.Resources.Strings;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Xunit;

	/// <summary>
	/// Tests the error filters that turn exceptions into ErrorViewModel values, both alone and
	/// chained in a FirstHandlingAggregatingHandler. The logging filter sits first; it records each
	/// exception and leaves the decision to the later filters. The first later filter that can
	/// handle an exception fills the view model, and in this chain the startup filter takes what
	/// the others leave. SuggestedActionSpecifyingErrorProvider lets a second handler replace only
	/// the suggested action.
	/// </summary>
	public sealed class ErrorFiltersTests
	{
		/// <summary>The caller's logger.</summary>
		private sealed class RecordingLogger : IComponentLogger
		{
			public readonly List<Exception> Exceptions = new List<Exception>();

			/// <summary>
			/// Plain messages are not expected from the filters; only WriteException is recorded.
			/// </summary>
			public void Write(EventSeverity severity, string message) => throw new NotSupportedException();

			public void WriteException(Exception exception) => Exceptions.Add(exception);
		}

		/// <summary>The caller's specifier of suggested actions: it knows errors caused by a timeout.</summary>
		private sealed class TimeoutSuggestion : HandlerBase<Exception, string>
		{
			/// <summary>
			/// Recognises an error by its TimeoutException inner exception.
			/// </summary>
			public override bool CanHandle(Exception item) => item.InnerException is TimeoutException;

			protected override string GuardedHandle(Exception item) => "Try again later.";
		}

		/// <summary>
		/// Wraps an exception the way a WCF service passes it on: a fault whose detail is built
		/// from the exception and whose message is the exception's message.
		/// </summary>
		private static FaultException<ExceptionDetail> WcfPassed(Exception serviceException) =>
			new FaultException<ExceptionDetail>(new ExceptionDetail(serviceException), serviceException.Message);

		/// <summary>
		/// The three texts shown to the user, in the order the assertions list them.
		/// </summary>
		private static string[] Shown(ErrorViewModel error) => new[] { error.Message, error.SuggestedUserActions, error.ExceptionDetails };

		[Fact]
		public void ChainLogsEveryErrorAndTheFirstFilterThatCanHandleItFillsTheViewModel()
		{
			var logger = new RecordingLogger();
			var filters = new FirstHandlingAggregatingHandler<Exception, ErrorViewModel>(
				new LoggingErrorFilter(logger),
				new WcfPassedSecurityAccessDeniedExceptionErrorFilter(),
				new HumanReadableErrorFilter(),
				new EndpointNotFoundErrorFilter("Offline.", "Check the link."),
				new StartupErrorFilter(new EnterpriseResourcesProviderFactory().CreateResourceProvider("en-US")));
			var other = new InvalidOperationException("boom");

			var humanReadable = filters.Handle(new HumanReadableException("Disk full.", "Free some space.", "at Save()"));

			Assert.Equal(new[] { "Disk full.", "Free some space.", "at Save()" }, Shown(humanReadable));
			Assert.True(humanReadable.ShowExceptionDetails);
			// The endpoint filter uses its constructor texts and has no details, hence the empty
			// string.
			Assert.Equal(new[] { "Offline.", "Check the link.", "" }, Shown(filters.Handle(new EndpointNotFoundException())));
			Assert.Equal("Access is denied.", filters.Handle(WcfPassed(new SecurityAccessDeniedException("Access is denied."))).Message);
			// An exception that no other filter claims falls to the startup filter. Its texts come
			// from the en-US resources, and its details are the exception's ToString.
			Assert.Equal(new[] { "The product files are damaged; the console cannot start.", "Reinstall the product.", other.ToString() },
				Shown(filters.Handle(other)));
			// Four exceptions went through the chain and each one was logged, so logging does not
			// stop the later filters from handling them.
			Assert.Equal(4, logger.Exceptions.Count);
		}

		[Fact]
		public void HumanReadableErrorsComeAlsoAsWcfFaultsAndShowDetailsOnlyWhenTheyHaveSome()
		{
			var filter = new HumanReadableErrorFilter();

			var fault = filter.Handle(new FaultException<HumanReadableException>(new HumanReadableException("Quota exceeded.")));

			Assert.Equal("Quota exceeded.", fault.Message);
			// A fault with a message only turns off both the details and the suggested actions.
			Assert.False(fault.ShowExceptionDetails || fault.ShowSuggestedUserActions);
			Assert.Equal("Service says no.", filter.Handle(WcfPassed(new HumanReadableException("Service says no."))).Message);
			// A local access-denied exception, not wrapped in a fault, is not claimed by the WCF
			// filter.
			Assert.False(new WcfPassedSecurityAccessDeniedExceptionErrorFilter().CanHandle(new SecurityAccessDeniedException("local")));
			// Handling an exception the filter cannot handle throws instead of returning a view
			// model.
			Assert.Throws<NotSupportedException>(() => filter.Handle(new InvalidOperationException()));
		}

		[Fact]
		public void SuggestedActionReplacesTheBaseSuggestionOnlyForErrorsItKnows()
		{
			var provider = new SuggestedActionSpecifyingErrorProvider(new EndpointNotFoundErrorFilter("Offline.", "Check the link."), new TimeoutSuggestion());

			// Without a timeout inner exception, the base filter's suggestion is kept.
			Assert.Equal("Check the link.", provider.Handle(new EndpointNotFoundException()).SuggestedUserActions);
			// With a timeout inner exception, only the suggestion changes; the message and details
			// still come from the base filter.
			Assert.Equal(new[] { "Offline.", "Try again later.", "" }, Shown(provider.Handle(new EndpointNotFoundException("late", new TimeoutException()))));
		}
	}
}
