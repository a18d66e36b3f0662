using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;

namespace Sha_256
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void PathBut_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.DefaultExt = ".exe";
            openFileDlg.Filter = "Files (*.zip;*.exe)|*.zip;*.exe;|All files (*.*)|*.*";

            Nullable<bool> result = openFileDlg.ShowDialog();
            if (result == true)
            {
                // Clear the old verdict so it is not shown beside a new file's hash.
                Res.Content = "?";
                Res.Background = Brushes.WhiteSmoke;
                try
                {
                    string InputFileNumber = openFileDlg.FileName;
                    using Process CMD_prompts = new Process();

                    CMD_prompts.StartInfo.FileName = "certutil";
                    CMD_prompts.StartInfo.UseShellExecute = false;
                    CMD_prompts.StartInfo.RedirectStandardOutput = true;
                    CMD_prompts.StartInfo.CreateNoWindow = true;
                    // ArgumentList quotes each entry separately, so a path with spaces reaches
                    // certutil as one argument.
                    CMD_prompts.StartInfo.ArgumentList.Add("-hashfile");
                    CMD_prompts.StartInfo.ArgumentList.Add(InputFileNumber);
                    CMD_prompts.StartInfo.ArgumentList.Add("SHA256");

                    CMD_prompts.Start();

                    string Output = CMD_prompts.StandardOutput.ReadToEnd();
                    CMD_prompts.WaitForExit();

                    // Dropping carriage returns lets the split on '\n' give lines without a
                    // trailing '\r'.
                    Output = Output.Replace("\r", "");
                    string[] Res2 = Output.Split('\n');

                    // Line 0 is the header naming the file and line 1 the hex hash; too few lines
                    // throws IndexOutOfRangeException, which the catch shows as an error.
                    FileName.Content = Res2[0];
                    Actual.Text = Res2[1].Trim();
                }
                catch (Exception ex)
                {
                    // The error text replaces the hash, so a later Check reports a mismatch.
                    Actual.Text = "An error occurred!!!: " + ex.Message;
                }
            }
        }

        private void Check_Click(object sender, RoutedEventArgs e)
        {
            // Trim the pasted value so surrounding whitespace cannot fail the match. Hex case may
            // differ, so case is ignored.
            Given.Text = Given.Text.Trim();
            if (Given.Text.Equals(Actual.Text, StringComparison.OrdinalIgnoreCase))
            {
                Res.Content = "OK: the same!";
                Res.Background = Brushes.LightGreen;
            }
            else
            {
                Res.Content = "Fail: there are differences!";
                Res.Background = Brushes.Salmon;
            }
        }
    }
}
