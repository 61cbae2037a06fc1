/*
 * Prints a flow document by first rebuilding a separate copy of it from its XAML text, so the page
 * changes made for printing never touch the displayed original. PrintDocument asks for a printer
 * through the print dialog and returns without printing if no writer or printable area comes back.
 * Otherwise it sizes the copy's paginator to the printer's media and widens the copy's page
 * padding so content stays inside the printable area. It then hands the paginator to the XPS
 * writer.
 */
using System;
using System.IO;
using System.Printing;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Xps;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.CytazoAgreement
{
    public class FlowDocumentPrinter : IFlowDocumentPrinter
    {
		public void PrintDocument(FlowDocument document)
		{
            var flowDocumentCopy = CreateFlowDocumentCopyForPrinting(document);
            
            PrintDocumentImageableArea printDocumentImageableArea;
		    XpsDocumentWriter xpsDocumentWriter;

		    // A null writer or area means no printer was chosen, so nothing is printed.
		    if (!OpenPrintDialogAndGetPrintObjects(out printDocumentImageableArea, out xpsDocumentWriter))
                return;

            var paginator = ((IDocumentPaginatorSource)flowDocumentCopy).DocumentPaginator;

            AdjustPageSizeAndPagePaddingToFitPrinterDevice(flowDocumentCopy, paginator, printDocumentImageableArea);

		    xpsDocumentWriter.Write(paginator);
		}

        private static bool OpenPrintDialogAndGetPrintObjects(out PrintDocumentImageableArea printDocumentImageableArea,
            out XpsDocumentWriter xpsDocumentWriter)
        {
            PrintDocumentImageableArea documentImageableArea = null;

            // CreateXpsDocumentWriter shows the print dialog and fills in the imageable area for
            // the chosen printer; both are checked because either may come back null.
            xpsDocumentWriter = PrintQueue.CreateXpsDocumentWriter(ref documentImageableArea);
            if (xpsDocumentWriter == null || documentImageableArea == null)
            {
                printDocumentImageableArea = null;
                xpsDocumentWriter = null;
                return false;
            }

            printDocumentImageableArea = documentImageableArea;
            return true;
        }

        private static void AdjustPageSizeAndPagePaddingToFitPrinterDevice(FlowDocument flowDocumentCopy, DocumentPaginator paginator, PrintDocumentImageableArea printDocumentImageableArea)
        {
             paginator.PageSize = new Size(printDocumentImageableArea.MediaSizeWidth,printDocumentImageableArea.MediaSizeHeight);

            var padding = flowDocumentCopy.PagePadding;
            // Each margin is the larger of the document's own padding and the unprintable strip on
            // that side. Example: media width 816, origin 48 and extent 720 leave a right strip of
            // 816 - (48 + 720) = 48, so a right padding of 20 grows to 48.
            flowDocumentCopy.PagePadding = new Thickness(
                Math.Max(printDocumentImageableArea.OriginWidth, padding.Left), 
                Math.Max(printDocumentImageableArea.OriginHeight, padding.Top),
                Math.Max(printDocumentImageableArea.MediaSizeWidth - (printDocumentImageableArea.OriginWidth + printDocumentImageableArea.ExtentWidth), padding.Right),
                Math.Max(printDocumentImageableArea.MediaSizeHeight - (printDocumentImageableArea.OriginHeight + printDocumentImageableArea.ExtentHeight), padding.Bottom));
            // An infinite column width makes the content flow as a single column across the page
            // instead of splitting into several columns.
            flowDocumentCopy.ColumnWidth = double.PositiveInfinity;
        }

        private static FlowDocument CreateFlowDocumentCopyForPrinting(FlowDocument document)
        {
            // The copy is filled from the original's saved XAML, so the two documents share no
            // elements; the stream is disposed once the copy is loaded.
            using (var memoryStream = SerializeDocumentInXaml(document))
            {
                var printCopy = new FlowDocument();
                var range = new TextRange(printCopy.ContentStart, printCopy.ContentEnd);
                range.Load(memoryStream, DataFormats.Xaml);
                return printCopy;
            }
        }

        private static MemoryStream SerializeDocumentInXaml(FlowDocument document)
        {
            var range = new TextRange(document.ContentStart, document.ContentEnd);
            var memoryStream = new MemoryStream();
            range.Save(memoryStream, DataFormats.Xaml);
            // Rewinds the stream so the caller's Load reads it from the beginning.
            memoryStream.Position = 0;
            return memoryStream;
        }
	}
}
