/*
 * Prepends a title to an Excel sheet using Syncfusion XlsIO. Three rows are inserted at the top,
 * pushing existing content down to row 4, and A1 gets the title in bold blue 18-point font. One
 * overload picks the sheet from a workbook by index, and the other takes the sheet directly.
 */
using Syncfusion.XlsIO;
using System;
using System.Web;

namespace Web
{
    /// <summary>
    /// Descripción breve de Utils
    /// </summary>
    public static class Utils
    {
        public static void AñadirTituloExcel(IWorkbook workbook, int numSheet, string titulo)
        {
            IWorksheet sheet = workbook.Worksheets[numSheet];
            //Inserción de filas
            sheet.InsertRow(1, 3);
            //Formato
            sheet.Range["A1"].CellStyle.Font.Bold = true;
            sheet.Range["A1"].CellStyle.Font.Color = ExcelKnownColors.Blue;
            sheet.Range["A1"].CellStyle.Font.Size = 18;
            sheet.Range["A1"].Text = titulo;
        }
        public static void AñadirTituloExcel(IWorksheet worksheet, string titulo)
        {
            // Same steps as the workbook overload, for callers already holding the sheet.
            worksheet.InsertRow(1, 3);
            worksheet.Range["A1"].CellStyle.Font.Bold = true;
            worksheet.Range["A1"].CellStyle.Font.Color = ExcelKnownColors.Blue;
            worksheet.Range["A1"].CellStyle.Font.Size = 18;
            worksheet.Range["A1"].Text = titulo;
        }
    }
}
