// A stand-in for Windows Media Player's COM interop (WMPLib), which Mono cannot load. It plays
// nothing: it keeps what it is told (the URL, the loop mode, whether it is playing) and reports
// play and stop with one line each on standard error.
using System;

namespace WMPLib
{
    public class WindowsMediaPlayer
    {
        public string URL = "";
        public WMPSettings settings = new WMPSettings();
        public WMPControls controls;

        public WindowsMediaPlayer()
        {
            controls = new WMPControls(this);
        }
    }

    public class WMPSettings
    {
        public bool loop;

        public void setMode(string mode, bool value)
        {
            if (mode == "loop")
                loop = value;
        }
    }

    public class WMPControls
    {
        WindowsMediaPlayer player;
        public bool playing;

        public WMPControls(WindowsMediaPlayer player)
        {
            this.player = player;
        }

        public void play()
        {
            playing = true;
            Console.Error.WriteLine("WMPLib stand-in: play " + player.URL + (player.settings.loop ? " (loop)" : ""));
        }

        public void stop()
        {
            playing = false;
            Console.Error.WriteLine("WMPLib stand-in: stop " + player.URL);
        }
    }
}
