namespace Enterprise.Ui.Mmc.Presentation.Presenters
{
	using System;

	using Enterprise.Statistics;

	/// <summary>
	/// Предоставляет возможность представить отчет.
	/// </summary>
	public interface IReportPresenter
	{
		/// <summary>
		/// Предоставляет возможность представить отчет
		/// </summary>
		/// <param name="report">
		/// Ссылка на отчет
		/// </param>
		/// <param name="reportCreationTime"> Время создания отчета </param>
		void PresentReport(Report report, DateTime reportCreationTime);

		/// <summary>
		/// Перехватывает исключение возникающее при вызове делегата <paramref name="guardedGetReport"/> и уведомляет пользователя.
		/// </summary>
		/// <param name="guardedGetReport">
		/// Ссылка на метод, который возвращает ссылку на отчет
		/// </param>
		/// <param name="getReportCreationTime"> Время создания отчета </param>
		void TryPresentReport(Func<Report> guardedGetReport, DateTime getReportCreationTime);

		/// <summary>
		/// Перехватывает исключение возникающее при вызове делегата <paramref name="guardedGetReport"/> и уведомляет пользователя.
		/// </summary>
		/// <param name="guardedGetReport">
		/// Ссылка на метод, который возвращает ссылку на отчет
		/// </param>
		void TryPresentReport(Func<Report> guardedGetReport);
	}
}
