/*
 * A plain text editor window for .txt files. The caption of btnSave doubles as the mode.
 * "Speichern" means the text has no file yet and saving asks for a name. "Änderungen speichern"
 * means lblPath holds the file's path and saving overwrites it. InhaltSaved and InhaltNow, kept
 * current by the TextChanged handler, show whether there are unsaved edits. Open, New and closing
 * the window all check them first and offer to save, with the question phrased as whether to
 * discard, so answering No saves.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Valsanex
{
    /// <summary>
    /// Interaktionslogik für Editor.xaml
    /// </summary>
    public partial class Editor : Window
    {
        /// <summary>
        /// Set when a file is opened and cleared by New. The write steps take their target from
        /// lblPath instead.
        /// </summary>
        string Path;
        /// <summary>
        /// InhaltSaved is the text as last loaded or saved, and InhaltNow tracks the live text. The
        /// two differ only when there are unsaved edits.
        /// </summary>
        string InhaltSaved = "";
        string InhaltNow = "";

        public Editor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Before opening a file, unsaved text is offered for saving. Answering "No" to the discard
        /// question is what saves it. An empty box skips that prompt entirely. The open dialog is
        /// shown afterwards, unless the text was to be kept and its save dialog was cancelled.
        /// </summary>
        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            // Both tests must hold: edits are pending and the box is not empty. Example: if the
            // text is edited and then cleared, tbInhalt.Text is empty, so the open dialog appears
            // straight away.
            if (InhaltSaved != InhaltNow && tbInhalt.Text != "")
            {
                if (btnSave.Content.ToString() == "Änderungen speichern")
                {
                    if (MessageBox.Show("Möchten Sie die Änderungen verwerfen?", "ACHTUNG", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                    {
                        // Overwrites the current file at the path shown in lblPath (append is
                        // false).
                        StreamWriter sw = new StreamWriter(lblPath.Content.ToString(), false);
                        sw.Write(tbInhalt.Text);
                        sw.Close();
                        InhaltNow = tbInhalt.Text;
                        InhaltSaved = tbInhalt.Text;
                    }
                }
                else if (btnSave.Content.ToString() == "Speichern")
                {
                    if (MessageBox.Show("Möchten Sie Ihr Geschriebenes verwerfen?", "ACHTUNG", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "Text Datei|*.txt";
                        saveFileDialog.Title = "Datei speichern";
                        // ShowDialog returns a nullable bool, so comparing with true treats both
                        // false and null as cancelled.
                        var showDialog = saveFileDialog.ShowDialog();
                        if (showDialog == true)
                        {
                            if (saveFileDialog.FileName != "") //if the user really chose a name for the file
                            {
                                lblPath.Content = saveFileDialog.FileName;
                                Stream fileStream = saveFileDialog.OpenFile();
                                StreamWriter sw = new StreamWriter(fileStream);
                                sw.Write(tbInhalt.Text);
                                sw.Close();
                                fileStream.Close();
                                // After a save-as, the editor switches to file mode, so later
                                // saves overwrite this file.
                                btnSave.Content = "Änderungen speichern";
                                InhaltSaved = tbInhalt.Text;
                                InhaltNow = tbInhalt.Text;
                            }
                            else
                            {
                                MessageBox.Show("Verwenden Sie einen anderen Namen");
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
            // Only the opening step is inside the try block. A failure while saving above is not
            // caught here.
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "txt Dateien (*.txt)|*.txt";
                openFileDialog.Title = "Öffne Datei";
                var showDialog = openFileDialog.ShowDialog();
                if (showDialog == true)
                {
                    StreamReader sr = new StreamReader(openFileDialog.FileName);
                    // Assigning tbInhalt.Text raises TextChanged, which copies the text into
                    // InhaltNow. Both fields are set again afterwards so they end up equal and the
                    // file counts as unchanged.
                    InhaltSaved = sr.ReadToEnd();
                    Path = openFileDialog.FileName;
                    tbInhalt.Text = InhaltSaved;
                    lblPath.Content = Path;
                    sr.Close();
                    btnSave.Content = "Änderungen speichern";
                    InhaltNow = tbInhalt.Text;
                    InhaltSaved = tbInhalt.Text;
                }

            }
            catch (Exception ex)
            {
                // Only the exception message is shown. If ReadToEnd fails, the editor's fields and
                // text stay as they were, since they are assigned afterwards.
                MessageBox.Show(ex.Message);
            }
        }

        private void tbInhalt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Apart from the load, save and reset steps, this is the only place that updates
            // InhaltNow. It keeps InhaltNow equal to the box after every edit.
            InhaltNow = tbInhalt.Text;
        }

        /// <summary>
        /// Asks about unsaved text when the window closes. The window stays open only when the text
        /// was to be kept and its save dialog was cancelled. This handler is not inside a try block,
        /// so a failed write here is not caught.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unlike opening, an empty text box is not exempt here: any difference from the saved
            // text leads to the question.
            if (InhaltSaved != InhaltNow)
            {
                if (btnSave.Content.ToString() == "Änderungen speichern")
                {
                    if (MessageBox.Show("Möchten Sie die Änderungen verwerfen?", "ACHTUNG", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                    {
                        // Overwrites the current file, and the window then closes normally.
                        StreamWriter sw = new StreamWriter(lblPath.Content.ToString(), false);
                        sw.Write(tbInhalt.Text);
                        sw.Close();
                    }
                }
                else if (btnSave.Content.ToString() == "Speichern")
                {
                    if (MessageBox.Show("Möchten Sie Ihr Geschriebenes verwerfen?", "ACHTUNG", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "Text Datei|*.txt";
                        saveFileDialog.Title = "Datei speichern";
                        var showDialog = saveFileDialog.ShowDialog();
                        if (showDialog == true)
                        {
                            if (saveFileDialog.FileName != "") //if the user really chose a name for the file
                            {
                                lblPath.Content = saveFileDialog.FileName;
                                Stream fileStream = saveFileDialog.OpenFile();
                                StreamWriter sw = new StreamWriter(fileStream);
                                sw.Write(tbInhalt.Text);
                                sw.Close();
                                fileStream.Close();
                            }
                            else
                            {
                                MessageBox.Show("Verwenden Sie einen anderen Namen");
                                // Setting Cancel keeps the window open so the text is not lost.
                                e.Cancel = true;
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // Which branch runs depends only on the caption of btnSave.
                if (btnSave.Content.ToString() == "Speichern")
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "Text Datei|*.txt";
                    saveFileDialog.Title = "Datei speichern";
                    var showDialog = saveFileDialog.ShowDialog();
                    if (showDialog == true)
                    {
                        if (saveFileDialog.FileName != "") //if the user really chose a name for the file
                        {
                            lblPath.Content = saveFileDialog.FileName;
                            Stream fileStream = saveFileDialog.OpenFile();
                            StreamWriter sw = new StreamWriter(fileStream);
                            sw.Write(tbInhalt.Text);
                            sw.Close();
                            fileStream.Close();
                            // Switches to file mode, with lblPath now holding the chosen file for
                            // the next overwrite.
                            btnSave.Content = "Änderungen speichern";
                            InhaltNow = tbInhalt.Text;
                            InhaltSaved = tbInhalt.Text;
                        }
                        else
                        {
                            MessageBox.Show("Verwenden Sie einen anderen Namen");
                        }
                    }
                }
                else if (btnSave.Content.ToString() == "Änderungen speichern")
                {
                    // Writes straight to the path in lblPath with no dialog, replacing the file's
                    // contents.
                    StreamWriter sw = new StreamWriter(lblPath.Content.ToString(), false);
                    sw.Write(tbInhalt.Text);
                    sw.Close();
                    InhaltNow = tbInhalt.Text;
                    InhaltSaved = tbInhalt.Text;
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is shown in a dialog, and
                // nothing is retried.
                MessageBox.Show(ex.ToString(), "FEHLER", MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            // With no pending edits, the box is simply reset in the else branch below.
            if (InhaltNow != InhaltSaved)
            {
                // Edits that leave the box empty are reset without asking, since there is nothing
                // to keep.
                if (tbInhalt.Text == "")
                {
                    Path = "";
                    // Clearing the text raises TextChanged, which sets InhaltNow to empty. It then
                    // matches InhaltSaved, so the fresh document counts as unchanged.
                    tbInhalt.Text = "";
                    InhaltSaved = "";
                    btnSave.Content = "Speichern";
                    lblPath.Content = "";
                }
                else
                {
                    if (btnSave.Content.ToString() == "Änderungen speichern")
                    {
                        if (MessageBox.Show("Möchten Sie die Änderungen verwerfen?", "ACHTUNG", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                        {
                            Path = "";
                            tbInhalt.Text = "";
                            InhaltSaved = "";
                            btnSave.Content = "Speichern";
                            lblPath.Content = "";
                        }
                        else
                        {
                            // Answering No saves to the current file before the editor is reset.
                            StreamWriter sw = new StreamWriter(lblPath.Content.ToString(), false);
                            sw.Write(tbInhalt.Text);
                            sw.Close();
                            Path = "";
                            tbInhalt.Text = "";
                            InhaltSaved = "";
                            btnSave.Content = "Speichern";
                            lblPath.Content = "";
                        }
                    }
                    else if (btnSave.Content.ToString() == "Speichern")
                    {
                        if (MessageBox.Show("Möchten Sie Ihr Geschriebenes verwerfen?", "ACHTUNG", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                        {
                            Path = "";
                            tbInhalt.Text = "";
                            InhaltSaved = "";
                            btnSave.Content = "Speichern";
                            lblPath.Content = "";
                        }
                        else
                        {
                            SaveFileDialog saveFileDialog = new SaveFileDialog();
                            saveFileDialog.Filter = "Text Datei|*.txt";
                            saveFileDialog.Title = "Datei speichern";
                            var showDialog = saveFileDialog.ShowDialog();
                            // If the save dialog is cancelled, nothing is reset and the text stays
                            // in the editor.
                            if (showDialog == true)
                            {
                                if (saveFileDialog.FileName != "") //if the user really chose a name for the file
                                {
                                    // The text is written to the new file, but the editor is then
                                    // reset instead of switching to that file, so lblPath ends up
                                    // empty.
                                    Stream fileStream = saveFileDialog.OpenFile();
                                    StreamWriter sw = new StreamWriter(fileStream);
                                    sw.Write(tbInhalt.Text);
                                    sw.Close();
                                    fileStream.Close();
                                    Path = "";
                                    tbInhalt.Text = "";
                                    InhaltSaved = "";
                                    btnSave.Content = "Speichern";
                                    lblPath.Content = "";
                                }
                                else
                                {
                                    MessageBox.Show("Verwenden Sie einen anderen Namen");
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Returns to a new, unnamed document in save-as mode.
                Path = "";
                tbInhalt.Text = "";
                InhaltSaved = "";
                btnSave.Content = "Speichern";
                lblPath.Content = "";
            }
        }
    }
}
