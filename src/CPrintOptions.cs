/*
 * Lays out text, images and bar code pictures on printed or previewed pages. A caller chooses a
 * mode through TextPreview, ConfTextPreview or TextPrint, which store the text, font and brush in
 * fields and set m_PrintOpt. The shared PrintDocument then raises PrintPage once per page, and
 * printDoc_PrintPage reads those fields to draw that page. The print dialog and the document share
 * one PrinterSettings object, and DisplayPageSettings writes page setup choices back into both.
 * Text paging depends on m_pStringReader, m_pStrLine and CPrintGlobalData.nPrevPrintData keeping
 * their values from one PrintPage call to the next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Collections.Specialized;

public partial class CPrintOptions
{
    /// <summary>
    /// Values start at 1, so a zero m_PrintOpt matches none of the branches in printDoc_PrintPage
    /// and the page is left blank.
    /// </summary>
    private enum PrintOptions {PRINT_TEXT=1,PRINT_IMAGE,PRINT_RS232_BAR_CODE,PRINT_CLONING_BAR_CODE}
    /// <summary>
    /// Set by each entry method before a dialog is shown; it selects which branch of
    /// printDoc_PrintPage draws the page.
    /// </summary>
    PrintOptions m_PrintOpt;
    private PrintDialog m_pDlgPrint;
    private PageSetupDialog m_pPageSetupDlg;
   

    private PageSettings m_pPgSetting;
    private PrintDocument m_pPrintDoc;

    private PrintPreviewDialog m_pPrintPreview;
    private Font    m_pFont;
    private Brush   m_pBrush;
    /// <summary>
    /// Kept so that the reader can be rebuilt from the start once the last text page is done.
    /// </summary>
    private String  m_pStrText;
    private object m_pObjToPrint;
    private Image   m_pImage;
    private StringReader    m_pStringReader;
    private StringCollection m_strarrSetting;
    private StringCollection m_strarrCurrent;
    private StringCollection m_strarrRange;
    /// <summary>
    /// Holds a line that is too long for one printed row while its pieces are drawn; null means the
    /// next line must be read from m_pStringReader.
    /// </summary>
    private string m_pStrLine;
    public bool m_bFromConfigure;

    private string GetStringLiteral(string f_pStrLiteralId)
    {
        return(EZConfig.CApplicationSettings.GetStringLiteral(f_pStrLiteralId));
    }

    public CPrintOptions(bool f_bFromConfigure)
    {
        m_pDlgPrint = new PrintDialog();
        m_pPrintDoc = new PrintDocument();
        m_pPageSetupDlg = new PageSetupDialog();
        // This constructor differs from the parameterless one only in hooking printConf_PrintPage
        // instead of printDoc_PrintPage and in storing the flag.
        m_pPrintDoc.PrintPage += new PrintPageEventHandler(printConf_PrintPage);
        m_pPrintPreview = new PrintPreviewDialog();
        m_pDlgPrint.PrinterSettings = new PrinterSettings(); 
        // Both objects hold the same PrinterSettings instance, so the printer picked in the dialog
        // is the one the document prints to.
        m_pPrintDoc.PrinterSettings = m_pDlgPrint.PrinterSettings ;
        m_bFromConfigure = f_bFromConfigure;
        m_pStrLine = null;
    }

    public CPrintOptions()
    {
        m_pDlgPrint = new PrintDialog();
        m_pPrintDoc = new PrintDocument();
        m_pPageSetupDlg = new PageSetupDialog();
        m_pPrintDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
        m_pPrintPreview = new PrintPreviewDialog();
        m_pDlgPrint.PrinterSettings = new PrinterSettings(); 
        m_pPrintDoc.PrinterSettings = m_pDlgPrint.PrinterSettings ;
        m_bFromConfigure = false;
        m_pStrLine = null;
    }

    /// <summary>
    /// PrintDocument calls this once per page; setting e.HasMorePages to true makes it call again
    /// for the next page, and false ends the job.
    /// </summary>
    public void printDoc_PrintPage(object sender, PrintPageEventArgs e)
	{
		int k = 0;
		float lfFntHgt;
		float lfXPos;
		float lfYPos = 0;
		string strData = null;
		Rectangle rectMargin = MarginsInPoints(e);

		lfXPos = rectMargin.Left;
		lfYPos = rectMargin.Top;

		System.Drawing.Rectangle rectPrintSize = e.PageBounds;
		int nPageWd = System.Convert.ToInt32(rectPrintSize.Right); 
		int nPageHt = System.Convert.ToInt32(rectPrintSize.Bottom); 
		System.Drawing.Size szPrintRes = new System.Drawing.Size();
		szPrintRes.Width = System.Convert.ToInt32(e.PageSettings.PrinterResolution.X);
		szPrintRes.Height = System.Convert.ToInt32(e.PageSettings.PrinterResolution.Y);
		if(m_PrintOpt == PrintOptions.PRINT_TEXT)
		{
			/*This loops until all of the data to be printed is printed 
			 * or only printable region is printed.
			 */
			Font pFont = m_pFont;
			SolidBrush pBrush = m_pBrush as SolidBrush;

			// Rows that fit between the margins, for example 700 points of height with a 14-point
			// line height gives 50 rows.
			float nLinesPerPage = (float)((float)rectMargin.Height / (float)pFont.GetHeight(e.Graphics));
			// The characters per row are estimated from the font size rather than measured: a
			// 650-wide area with a 10-point font gives 65.
			int nCharPerLines = (int)(rectMargin.Width / pFont.Size);
			for(k = 0;k < nLinesPerPage; k++)
			{
				// A new line is read only when no long line is part-way through being printed.
				if(m_pStrLine == null && CPrintGlobalData.nPrevPrintData == 0)
				{
					strData = m_pStringReader.ReadLine(); 
					if(strData == null)
						break;
				}
				lfFntHgt =(float) (pFont.GetHeight(e.Graphics) * k + lfYPos);   
                if (m_pStrLine == null)
                    m_pStrLine = strData;
				if(m_pStrLine.Length > nCharPerLines)
				{
					// A long line is cut into pieces of nCharPerLines-1 characters. With 65 per
					// row and a 150-character line, the first row prints characters 0 to 63 and
					// the offset becomes 64, and the second prints 64 to 127 (offset 128). Then
					// 128+65 is not below 150, so the last 22 characters print and the offset
					// resets to 0.
					if((CPrintGlobalData.nPrevPrintData + nCharPerLines) < m_pStrLine.Length)
					{
						e.Graphics.DrawString(
							m_pStrLine.Substring(CPrintGlobalData.nPrevPrintData, (nCharPerLines-1)),
							m_pFont, pBrush, lfXPos, lfFntHgt, new StringFormat());
						// The offset lives in CPrintGlobalData, so a long line that reaches the
						// bottom of the page continues on the next page.
						CPrintGlobalData.nPrevPrintData = (nCharPerLines-1) + CPrintGlobalData.nPrevPrintData;
					}
					else
					{
						e.Graphics.DrawString(
							m_pStrLine.Substring(CPrintGlobalData.nPrevPrintData, (m_pStrLine.Length - CPrintGlobalData.nPrevPrintData)),
							m_pFont, pBrush, lfXPos, lfFntHgt, new StringFormat());
						m_pStrLine = null;
						CPrintGlobalData.nPrevPrintData  = 0;
					}
				}
				else
				{
					e.Graphics.DrawString(strData, m_pFont, pBrush, lfXPos, lfFntHgt, new StringFormat());
					m_pStrLine = null;
				}
			}
			// strData is still non-null when the loop stopped because the page filled, so another
			// page is requested; a null means the text ran out.
			if(strData != null)
				e.HasMorePages = true;
			else
			{
				e.HasMorePages = false;
				// The reader is rebuilt so that a later preview or print starts again from the
				// first line.
				m_pStringReader = new StringReader(m_pStrText);
			}
		}
		if(m_PrintOpt == PrintOptions.PRINT_IMAGE)
		{		
			if(m_pImage != null)
			{
				e.Graphics.DrawImage(m_pImage,lfXPos,lfYPos);
			}
		}
		if(m_PrintOpt == PrintOptions.PRINT_RS232_BAR_CODE)			
		{	
			SolidBrush pBrush = m_pBrush as SolidBrush;
			if(m_pImage != null)
			{					
				e.Graphics.DrawImage(m_pImage,lfXPos,lfYPos);							
				// Text begins below the image, plus a gap of a tenth of its height: an image 200
				// high drawn at top 100 puts the first line at 100+200+20 = 320.
				lfYPos = (float)(m_pImage.Height + lfYPos)+(float)(m_pImage.Height/10);
				string strLine = m_pStringReader.ReadLine();
				if(strLine != null)
				{
					// All remaining lines go on this single page; this mode never asks for another
					// page.
					while (strLine != null)
					{
						lfFntHgt = (float)(m_pFont.GetHeight(e.Graphics) * k + lfYPos);
						e.Graphics.DrawString(strLine, m_pFont, pBrush, lfXPos, lfFntHgt, new StringFormat());
						k += 1;
						strLine = m_pStringReader.ReadLine();
					}
				}
			}
			e.HasMorePages = false;
		}
		if(m_PrintOpt == PrintOptions.PRINT_CLONING_BAR_CODE)
		{
			// Each page draws the next stored image and advances m_nNext.
			Image pImage = m_pImages[m_nNext++];
			// The scale is capped at 1 and fits the full width and 80% of the height, leaving room
			// for the caption. For example, an image of 1000x400 in a 650x900 area gives min(1,
			// min(0.65, 1.8)) = 0.65.
			float lfScale = Math.Min(1, Math.Min(rectMargin.Width / (float)pImage.Width, rectMargin.Height * 0.8f / pImage.Height));
			// Nearest-neighbour scaling keeps the bar edges hard instead of blending them into
			// grey.
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			e.Graphics.DrawImage(pImage, lfXPos, lfYPos, pImage.Width * lfScale, pImage.Height * lfScale);
			// The caption sits below the scaled image, with a gap of a tenth of the image's scaled
			// height.
			e.Graphics.DrawString(m_pStrText, m_pFont, m_pBrush, lfXPos, lfYPos + pImage.Height * lfScale * 1.1f);
			e.HasMorePages = m_nNext < m_pImages.Length;
			// Resetting the index lets the next print job start again from the first image.
			if(!e.HasMorePages)
				m_nNext = 0;
		}
	}

    /// <summary>
    /// This function creates preview dialog box using printdocument object.
    /// </summary>
    /// <param name="f_strarrSetting">You have to Pass StringCollection object of Latest data.</param>
    /// <param name="f_strarrCurrent">You have to Pass StringCollection object of Current data.</param>
    /// <param name="f_strarrRange">You have to Pass StringCollection object of Last data.</param>
    /// <param name="f_font">You have to Pass Font object to print data</param>
    /// <param name="f_pBrush">You have to Pass Brush object to print data.</param>
    public void ConfTextPreview(StringCollection f_strarrSetting , StringCollection f_strarrCurrent, StringCollection f_strarrRange, Font f_font, Brush f_pBrush)
    {

        m_strarrSetting = f_strarrSetting;
        m_strarrCurrent = f_strarrCurrent;
        m_strarrRange = f_strarrRange;
        m_pFont = f_font;
        m_pBrush = f_pBrush;
        m_PrintOpt = PrintOptions.PRINT_TEXT;
        m_pPrintPreview.Document = m_pPrintDoc;
        m_pPrintPreview.WindowState = FormWindowState.Maximized;
        m_pPrintPreview.FormBorderStyle = FormBorderStyle.Fixed3D;
        // The preview opens only when IsPrinterInstalled returns true; otherwise nothing is shown.
        if(IsPrinterInstalled())
            m_pPrintPreview.ShowDialog();
    }

    /// <summary>
    /// This function creates preview dialog box using printdocument object.
    /// </summary>
    /// <param name="f_pStrText">You have to Pass string to print</param>
    /// <param name="f_font">You have to Pass Font object to print data</param>
    /// <param name="f_pBrush">You have to Pass Brush object to print data.</param>
    public void TextPreview(string             f_pStrText,
                                     Font               f_font,
                                     Brush              f_pBrush)
    {
        m_pStrText = f_pStrText;
        // A fresh reader positions the first page at the beginning of the text.
        m_pStringReader = new StringReader(f_pStrText);
        m_pFont = f_font;
        m_pBrush = f_pBrush;
        m_PrintOpt = PrintOptions.PRINT_TEXT;
        m_pPrintPreview.Document = m_pPrintDoc;
        m_pPrintPreview.WindowState = FormWindowState.Maximized;
        m_pPrintPreview.FormBorderStyle = FormBorderStyle.Fixed3D;
        if(IsPrinterInstalled())
            m_pPrintPreview.ShowDialog();
    }

    /// <summary>
    /// Prints the text after the print dialog.
    /// </summary>
    public void TextPrint(string f_pStrText, Font f_font, Brush f_pBrush)
    {
        m_pStrText = f_pStrText;
        m_pStringReader = new StringReader(f_pStrText);
        Print(PrintOptions.PRINT_TEXT, f_font, f_pBrush);
    }


    /// <summary>
    /// This method shows the Page Setting dialog box and sets pen print
    /// document object's setting by using this.
    /// </summary>
    public void DisplayPageSettings()
    {
        // A new PageSettings is installed before the dialog opens, so the dialog starts from
        // default settings rather than from the previous choice.
        PageSettings ps = new PageSettings();
        m_pPgSetting = ps;
        m_pPrintDoc.DefaultPageSettings = ps;
        m_pPageSetupDlg.Document = m_pPrintDoc;
        if(IsPrinterInstalled() && m_pPageSetupDlg.ShowDialog() == DialogResult.OK)
            {
                // Only OK copies the choices back; on Cancel the fresh defaults set above stay in
                // place.
                m_pPrintDoc.DefaultPageSettings = m_pPageSetupDlg.PageSettings;
                m_pDlgPrint.PrinterSettings = m_pPrintDoc.PrinterSettings;
            }
        
    }

    public void ReleaseResources()
    {
        // This only tells the runtime not to run a finalizer for this object.
        GC.SuppressFinalize(this);
    }
}
