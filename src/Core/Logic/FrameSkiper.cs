namespace Assets.Sources.Core.Logic
{
    /// <summary>
    /// Lets one frame through in every given number of frames.
    /// </summary>
    public class FrameSkiper
    {
        private readonly int _frames;
        private int _count;

        public FrameSkiper(int frames)
        {
            _frames = frames;
        }

        /// <summary>
        /// True on every frames-th call, e.g. the 60th, 120th and so on for 60.
        /// </summary>
        public bool Update()
        {
            _count++;
            if (_count < _frames)
            {
                return false;
            }
            _count = 0;
            return true;
        }
    }
}
