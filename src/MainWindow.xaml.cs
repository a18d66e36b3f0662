/*
 * Lets the user pick a file, runs certutil to compute its SHA-256 hash and shows that hash, then
 * compares it with a hash the user enters. PathBut_Click writes Actual.Text and resets Res, and
 * Check_Click compares Given.Text against Actual.Text.
 */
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

            if (openFileDlg.ShowDialog() == true)
            {
                // Clears the previous verdict so an old OK or Fail is not shown for the newly
                // chosen file.
                Res.Content = "?";
                Res.Background = Brushes.WhiteSmoke;
                try
                {
                    using Process certutil = new Process();

                    certutil.StartInfo.FileName = "certutil";
                    certutil.StartInfo.UseShellExecute = false;
                    certutil.StartInfo.RedirectStandardOutput = true;
                    certutil.StartInfo.CreateNoWindow = true;
                    // ArgumentList passes each argument separately, so a path containing spaces
                    // needs no manual quoting.
                    certutil.StartInfo.ArgumentList.Add("-hashfile");
                    certutil.StartInfo.ArgumentList.Add(openFileDlg.FileName);
                    certutil.StartInfo.ArgumentList.Add("SHA256");

                    certutil.Start();

                    // Output is read to the end before WaitForExit, since waiting first could
                    // deadlock once the redirected output buffer fills.
                    string Output = certutil.StandardOutput.ReadToEnd();
                    certutil.WaitForExit();

                    Output = Output.Replace("\r", "");
                    string[] lines = Output.Split('\n');

                    // This expects the file name on the first output line and the digest on the
                    // second; output with fewer lines makes lines[1] throw, and the catch shows
                    // that message.
                    FileName.Content = lines[0];
                    Actual.Text = lines[1].Trim();
                }
                catch (Exception ex)
                {
                    Actual.Text = "An error occurred!!!: " + ex.Message;
                }
            }
        }

        private void Check_Click(object sender, RoutedEventArgs e)
        {
            Given.Text = Given.Text.Trim();
            // The ignore-case comparison lets uppercase and lowercase hex digests match.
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
