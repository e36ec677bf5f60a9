// Stand-in for XNA's Video and VideoPlayer: MonoGame's DesktopGL has no video playback (its Video
// and VideoPlayer throw). A video here is only its length, read from Content/Videos/*.xnb by
// VideoReader; the player reports Playing for that long, with no picture, and then Stopped.
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace Super_Mega_Bob
{
    public class Video
    {
        public TimeSpan Duration;
    }

    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            return new Video { Duration = TimeSpan.FromMilliseconds(input.ReadInt32()) };
        }
    }

    public class VideoPlayer
    {
        Video Playing;
        readonly Stopwatch Clock = new Stopwatch();

        public bool IsLooped;

        public MediaState State
        {
            get
            {
                if (Playing == null)
                    return MediaState.Stopped;
                if (IsLooped || Clock.Elapsed < Playing.Duration)
                    return MediaState.Playing;
                Stop();
                return MediaState.Stopped;
            }
        }

        public void Play(Video video)
        {
            Playing = video;
            Clock.Restart();
        }

        public void Stop()
        {
            Playing = null;
            Clock.Reset();
        }

        public Texture2D GetTexture()
        {
            return null;
        }
    }
}
