using System.Text.Json;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
    }
}
