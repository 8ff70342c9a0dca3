/*
 * Mutable record for one remote video stream. The constructor fixes its window, rank, group and
 * media session and gives it a default frame size. VideoActive starts false and is only changed
 * later through its setter. ToString writes all seven values on one line for printing.
 */
namespace Flare.Framework.Models
{
    /// <summary>
    /// The structure is used to store the video list information. 
    /// <para>
    /// Window ID : Helps in mapping the the regions in UI
    /// VasRank : Virtual Audio Stream Rank
    /// GroupID : Helps in grouping the video streams
    /// </para>
    /// </summary>
    public class VideoRemoteStreamModel
    {
        private int _WindowId;
        public int WindowId
        {
            get { return _WindowId; }
            set { _WindowId = value; }
        }

        /// <summary>
        /// Stored as a byte, so the rank can only hold 0 to 255.
        /// </summary>
        private byte _VasRank;
        public byte VasRank
        {
            get { return _VasRank; }
            set { _VasRank = value; }
        }

        /// <summary>
        /// Also a byte, so at most 256 distinct group ids fit.
        /// </summary>
        private byte _GroupId;
        public byte GroupId
        {
            get { return _GroupId; }
            set { _GroupId = value; }
        }

        private bool _VideoActive;
        public bool VideoActive
        {
            get { return _VideoActive; }
            set { _VideoActive = value; }
        }

        /// <summary>
        /// Width and Height are not parameters here. Every new stream starts at 640x360, a 16:9
        /// frame, and callers must resize it afterwards. VideoActive is not assigned, so it keeps
        /// the bool default of false.
        /// </summary>
        public VideoRemoteStreamModel(int wid, byte rank, byte grpid,int mediaSessionId)
        {
            WindowId = wid;
            VasRank = rank;
            GroupId = grpid;
            Width = 640;
            Height = 360;
            MediaSessionId = mediaSessionId;
        }

        private int _width;
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private int _height;
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        private int _mediaSessionId;
        public int MediaSessionId
        {
            get { return _mediaSessionId; }
            set { _mediaSessionId = value; }
        }

        /// <summary>
        /// Overriden to Support Object Printing
        /// </summary>
        public override string ToString()
        {
            // Values appear in a fixed order with the format's own spacing. For example, new
            // VideoRemoteStreamModel(1, 0, 2, 5) prints "VideoRemoteStreamModel: WindowId=1,
            // VasRank = 0, GroupId=2, VideoActive=False, Width=640, Height=360, MediaSessionId=5".
            return string.Format("VideoRemoteStreamModel: WindowId={0}, VasRank = {1}, GroupId={2}, VideoActive={3}, Width={4}, Height={5}, MediaSessionId={6}"
                                                                                , WindowId
                                                                                , VasRank 
                                                                                , GroupId 
                                                                                , VideoActive 
                                                                                , Width 
                                                                                , Height 
                                                                                , MediaSessionId);
        }
    }
}
