using System.IO;
using System.Windows.Forms;
using Xunit;
namespace ST7_Programmer.Tests {
public class SmokeTests {
  [Fact] public void Smoke() {
    var f = new CustomerLogInForm(); f.Show(); Application.DoEvents();
    Assert.Equal(1, f.SelectedCustomerID);
    Assert.True(File.Exists("asm.exe"));
    Assert.Equal(ushort.Parse("57336"), Common.MPP_Project.GetOptionsWordFromOptionFile());
    f.Close();
  }
}}
