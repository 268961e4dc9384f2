using System;
using System.Drawing;
using System.Drawing.Printing;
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

    private void printConf_PrintPage(object sender, PrintPageEventArgs e) { throw new NotImplementedException("Configuration files, printing and cloning barcodes"); }

    /// <summary>
    /// Prints the image at the top left margin after the print dialog.
    /// </summary>
    public void PrintImage(Image f_pImage)
    {
        m_pImage = f_pImage;
        m_PrintOpt = PrintOptions.PRINT_IMAGE;
        m_pDlgPrint.Document = m_pPrintDoc;
        if (IsPrinterInstalled() && m_pDlgPrint.ShowDialog() == DialogResult.OK)
            m_pPrintDoc.Print();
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
