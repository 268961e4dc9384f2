using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

public partial class CPrintOptions
{
    /// <summary>
    /// true when a printer is installed; otherwise tells the user so.
    /// </summary>
    private bool IsPrinterInstalled()
    {
        if (PrinterSettings.InstalledPrinters.Count > 0)
            return true;
        MessageBox.Show(GetStringLiteral("IDS_NO_PRINTER_INSTALLED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
    }

    /// <summary>
    /// Makes the page draw in points, the unit in which Mono's printed page draws text whatever
    /// unit it is given, so that the preview lays the page out as it is printed.
    /// </summary>
    /// <returns>the margins in points; the page gives them in hundredths of an inch</returns>
    private static Rectangle MarginsInPoints(PrintPageEventArgs e)
    {
        e.Graphics.PageUnit = GraphicsUnit.Point;
        Rectangle rect = e.MarginBounds;
        return new Rectangle(rect.X * 72 / 100, rect.Y * 72 / 100, rect.Width * 72 / 100, rect.Height * 72 / 100);
    }

    /// <summary>the cloning barcode images, one a page; the next image or configuration row to print</summary>
    private Image[] m_pImages;
    private int m_nNext;

    /// <summary>
    /// Prints the configuration in three columns, setting, current value and range, a row for
    /// each entry of the collections; a row that doesn't fit goes to the next page.
    /// </summary>
    private void printConf_PrintPage(object sender, PrintPageEventArgs e)
    {
        Rectangle rectMargin = MarginsInPoints(e);
        float lfLineHeight = m_pFont.GetHeight(e.Graphics);
        float lfYPos = rectMargin.Top;
        int[] narrColumns = { rectMargin.Left, rectMargin.Left + rectMargin.Width * 22 / 100, rectMargin.Left + rectMargin.Width * 36 / 100, rectMargin.Right };
        for (; m_nNext < m_strarrSetting.Count; m_nNext++)
        {
            string[] strarrRow = { m_strarrSetting[m_nNext], m_strarrCurrent[m_nNext], m_strarrRange[m_nNext] };
            int nLines = 1;
            for (int nColumn = 0; nColumn < 3; nColumn++)
            {
                strarrRow[nColumn] = WrapText(strarrRow[nColumn], (int)((narrColumns[nColumn + 1] - narrColumns[nColumn]) / m_pFont.Size));
                nLines = Math.Max(nLines, strarrRow[nColumn].Split('\n').Length);
            }
            if (lfYPos + nLines * lfLineHeight > rectMargin.Bottom && lfYPos > rectMargin.Top)
            {
                e.HasMorePages = true;
                return;
            }
            for (int nColumn = 0; nColumn < 3; nColumn++)
            {
                string[] strarrLines = strarrRow[nColumn].Split('\n');
                for (int nLine = 0; nLine < strarrLines.Length; nLine++)
                    e.Graphics.DrawString(strarrLines[nLine], m_pFont, m_pBrush, narrColumns[nColumn], lfYPos + nLine * lfLineHeight);
            }
            lfYPos += nLines * lfLineHeight;
        }
        m_nNext = 0;
    }

    /// <returns>the text in lines of at most f_nChars characters, broken after a space where it has one</returns>
    private static string WrapText(string f_strText, int f_nChars)
    {
        string strLines = "";
        while (f_strText.Length > f_nChars)
        {
            int nBreak = f_strText.LastIndexOf(' ', f_nChars) + 1;
            if (nBreak == 0)
                nBreak = f_nChars;
            strLines += f_strText.Substring(0, nBreak) + "\n";
            f_strText = f_strText.Substring(nBreak);
        }
        return strLines + f_strText;
    }

    /// <summary>
    /// Prints the interface barcode with its text lines under it, after the print dialog.
    /// </summary>
    public void PrintRS232BarCode(Image f_pImage, string f_pStrText, Font f_font, Brush f_pBrush)
    {
        m_pImage = f_pImage;
        m_pStringReader = new StringReader(f_pStrText);
        Print(PrintOptions.PRINT_RS232_BAR_CODE, f_font, f_pBrush);
    }

    /// <summary>
    /// Prints the cloning barcode images, one a page under the text, after the print dialog.
    /// </summary>
    public void PrintCloningBarCode(Image[] f_pImages, string f_pStrText, Font f_font, Brush f_pBrush)
    {
        m_pImages = f_pImages;
        m_pStrText = f_pStrText;
        Print(PrintOptions.PRINT_CLONING_BAR_CODE, f_font, f_pBrush);
    }

    /// <summary>
    /// Prints the configuration that ConfTextPreview would show, after the print dialog.
    /// </summary>
    public void ConfTextPrint(StringCollection f_strarrSetting, StringCollection f_strarrCurrent, StringCollection f_strarrRange, Font f_font, Brush f_pBrush)
    {
        m_strarrSetting = f_strarrSetting;
        m_strarrCurrent = f_strarrCurrent;
        m_strarrRange = f_strarrRange;
        Print(PrintOptions.PRINT_TEXT, f_font, f_pBrush);
    }

    /// <summary>
    /// Prints after the print dialog. The print controller is set anew, since a print preview
    /// leaves its own in the document; then the plain one is put back, as Mono's preview would
    /// print through one with a status dialog.
    /// </summary>
    private void Print(PrintOptions f_PrintOpt, Font f_font, Brush f_pBrush)
    {
        m_PrintOpt = f_PrintOpt;
        m_pFont = f_font;
        m_pBrush = f_pBrush;
        m_pPrintDoc.PrintController = new PrintControllerWithStatusDialog(new StandardPrintController());
        m_pDlgPrint.Document = m_pPrintDoc;
        if (IsPrinterInstalled() && m_pDlgPrint.ShowDialog() == DialogResult.OK)
            m_pPrintDoc.Print();
        m_pPrintDoc.PrintController = new StandardPrintController();
    }

    /// <summary>
    /// Prints the image at the top left margin after the print dialog.
    /// </summary>
    public void PrintImage(Image f_pImage)
    {
        m_pImage = f_pImage;
        Print(PrintOptions.PRINT_IMAGE, m_pFont, m_pBrush);
    }

    public void ImagePreview(Image f_pImage)
    {
        m_pImage = f_pImage;
        m_PrintOpt = PrintOptions.PRINT_IMAGE;
        m_pPrintPreview.Document = m_pPrintDoc;
        if (IsPrinterInstalled())
            m_pPrintPreview.ShowDialog();
    }
}

/// <summary>
/// Printing state that lasts from one printed page to the next.
/// </summary>
public class CPrintGlobalData
{
    /// <summary>characters of the current line already printed</summary>
    public static int nPrevPrintData;
}
