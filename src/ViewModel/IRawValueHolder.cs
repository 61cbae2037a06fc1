namespace Enterprise.Ui.Mmc.Presentation.ViewModel {
    /// <summary>
    /// Содержит возможность свойству ViewModel-и интерпретировать себя как параметр командной строки.
    /// </summary>
    public interface IRawValueHolder {
        /// <summary>
        /// Свойство для интерпретации в виде параметра командной строки.
        /// </summary>
        string RawValue { get; set; }
    }
}
