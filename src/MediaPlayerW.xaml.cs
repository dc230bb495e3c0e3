/*
 * Plays a media file the user picks and keeps a seek slider in step with playback. A one-second
 * DispatcherTimer copies the media's length and current position into the slider, but skips this
 * while userIsUsingSlider is set by the drag handlers. When the drag ends, the player seeks to the
 * slider's value. The captions of btnPlay and btnStop double as the playback state, so the
 * handlers compare these strings and rewrite them.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Valsanex
{
    public partial class MediaPlayerW : Window
    {
        bool userIsUsingSlider = false;
        DispatcherTimer Ticker;
        public MediaPlayerW()
        {
            InitializeComponent();
            // Manual means playback starts only through Play, Pause and Stop calls, not on its own
            // when Source is set.
            player.LoadedBehavior = MediaState.Manual;

            Ticker = new DispatcherTimer();
            Ticker.Interval = TimeSpan.FromSeconds(1);
            Ticker.Tick += timer_Tick;
            Ticker.Start();

        }
        private void timer_Tick(object sender, EventArgs e)
        {
            if (player.Source != null)
            {
                // NaturalDuration has no TimeSpan until the media has opened, so the slider range
                // is set only once the length is known.
                if (player.NaturalDuration.HasTimeSpan && !userIsUsingSlider)
                {
                    time.Minimum = 0;
                    time.Maximum = player.NaturalDuration.TimeSpan.TotalSeconds;
                    time.Value = player.Position.TotalSeconds;
                }
            }
        }

        private void btnChoose_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog choofdlog = new OpenFileDialog();
            choofdlog.Title = "Öffne Datei";
            if (choofdlog.ShowDialog() == true)
            {
                player.Source = new Uri(choofdlog.FileName);
                player.Play();
                btnPlay.Content = "Pause";
                btnStop.Content = "Stop";
            }
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            // The caption holds the state: "Play" means paused or stopped, and any other caption
            // means playing, so the click pauses.
            if (btnPlay.Content.ToString() == "Play")
            {
                player.Play();
                btnPlay.Content = "Pause";
            }
            else
            {
                player.Pause();
                btnPlay.Content = "Play";
            }

        }

        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            if (btnStop.Content.ToString() == "Stop")
            {
                player.Stop();
                btnPlay.Content = "Play";
            }
            else if (btnStop.Content.ToString() == "Wiederholen")
            {
                // MediaEnded set "Wiederholen"; Stop rewinds to the start, so the following Play
                // replays from the beginning.
                player.Stop();
                player.Play();
                btnStop.Content = "Stop";
            }
        }

        private void player_MediaEnded(object sender, RoutedEventArgs e)
        {
            btnStop.Content = "Wiederholen";
        }

        private void time_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            userIsUsingSlider = false;
            // Seeks once on release; during the drag the timer left the slider alone, so its value
            // is where the user let go.
            player.Position = TimeSpan.FromSeconds(time.Value);
        }

        private void time_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            userIsUsingSlider = true;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Ticker.Stop();
        }
    }
}
