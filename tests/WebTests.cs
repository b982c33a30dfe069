/*
 * Checks that Utils.AñadirTituloExcel, called once with a sheet index and once with a worksheet,
 * writes a title in bold blue 18 point into A1 and moves the existing data down three rows. The
 * workbook is built with ClosedXML, wrapped in Workbook, changed through the wrapper, saved from
 * the ClosedXML book and read back from the file, so only what reaches the saved file counts.
 */
namespace Tests
{
    using System.IO;
    using ClosedXML.Excel;
    using Syncfusion.XlsIO;
    using Web;
    using Xunit;

    public class WebTests
    {
        [Fact]
        public void ExcelTitleGoesAboveTheDataInBoldBlue18()
        {
            string path = Path.Combine(Path.GetTempPath(), "titulo-excel.xlsx");
            using (var book = new XLWorkbook())
            {
                // Both sheets get a header row and one data row, so the shift can be checked on
                // each.
                foreach (string name in new[] { "Hoja1", "Hoja2" })
                {
                    IXLWorksheet sheet = book.AddWorksheet(name);
                    sheet.Cell("A1").Value = "Semana";
                    sheet.Cell("B1").Value = "Total";
                    sheet.Cell("A2").Value = 5;
                    sheet.Cell("B2").Value = 40;
                }
                var workbook = new Workbook(book);
                // One overload takes the sheet's index and the other the sheet itself; each is
                // checked on its own sheet.
                Utils.AñadirTituloExcel(workbook, 0, "Informe semanal");
                Utils.AñadirTituloExcel(workbook.Worksheets[1], "Resumen");
                book.SaveAs(path);
            }
            using (var book = new XLWorkbook(path))
            {
                foreach (var expected in new[] { new { Sheet = "Hoja1", Title = "Informe semanal" }, new { Sheet = "Hoja2", Title = "Resumen" } })
                {
                    IXLWorksheet sheet = book.Worksheet(expected.Sheet);
                    IXLCell title = sheet.Cell("A1");
                    Assert.Equal(expected.Title, title.GetString());
                    Assert.True(title.Style.Font.Bold);
                    Assert.Equal(XLColor.Blue, title.Style.Font.FontColor);
                    Assert.Equal(18, title.Style.Font.FontSize);
                    // Rows 2 and 3 stay empty between the title and the data.
                    Assert.True(sheet.Cell("A2").IsEmpty() && sheet.Cell("A3").IsEmpty());
                    Assert.Equal("Semana", sheet.Cell("A4").GetString());
                    // The value from B2 is now in B5: the data moved down three rows.
                    Assert.Equal(40, sheet.Cell("B5").GetDouble());
                    // The old header keeps its style, so only the title cell is made bold.
                    Assert.False(sheet.Cell("A4").Style.Font.Bold);
                }
            }
        }
    }
}
