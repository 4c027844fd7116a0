using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using myStockLib;
using myStockLib.Data;
using RibbonStyle;
using Xunit;

namespace TrendView.Tests
{
    /// <summary>
    /// The main window as the program starts it: from the settings files it ships, in a fresh
    /// folder (under Mono the program's folder is the current one). The notices its Load shows
    /// (the expiry notice first) are closed as a user would.
    /// </summary>
    public class MainWindowTests : FormTests
    {
        readonly string folder;
        readonly string startFolder = Environment.CurrentDirectory;

        public MainWindowTests()
        {
            folder = TestData.UseNewRoot();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserDefine.ini"), Path.Combine(folder, "UserDefine.ini"));
            Environment.CurrentDirectory = folder;
        }

        public override void Dispose()
        {
            base.Dispose();
            Environment.CurrentDirectory = startFolder;
        }

        static frmMain Open()
        {
            frmMain form = new frmMain();
            form.Show();
            TestData.Pump(200);
            return form;
        }

        [Fact]
        public void LayoutSavedOnClosingComesBackAtTheNextStart()
        {
            frmMain first = Open();
            first.Location = new Point(60, 40);
            first.Size = new Size(900, 600);
            TestData.Pump(100);
            first.Close();

            string[] lines = File.ReadAllLines(Path.Combine(folder, "UserDefine.ini"));
            Assert.Contains("formlocationX=60", lines);
            Assert.Contains("formWidth=900", lines);

            frmMain second = Open();
            Assert.Equal(new Point(60, 40), second.Location);
            Assert.Equal(new Size(900, 600), second.Size);
            second.Close();
        }
    }
}
