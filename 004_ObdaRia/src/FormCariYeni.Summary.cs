using DevExpress.XtraEditors;
using ErpEntityLibrary;
using ObdaRia.DataAccessLayer;
using ObdaRia.WebServiceApk;
using System.Windows.Forms;
/// <summary>
/// Yeni Cari Kartı oluşturmak için kullanılan ana form sınıfı.
/// Bu sınıf DevExpress XtraForm'dan türetilmiştir.
/// </summary>
namespace ObdaRia
{
    public partial class FormCariYeni : DevExpress.XtraEditors.XtraForm
    {
    }
}
