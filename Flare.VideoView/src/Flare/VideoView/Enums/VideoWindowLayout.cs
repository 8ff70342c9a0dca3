namespace Flare.VideoView.Enums
{
    /// <summary>
    /// Values are implicit, from Auto = 0 through Grid_4 = 8, so inserting or reordering members
    /// changes the numbers of those that follow.
    /// </summary>
    public enum VideoWindowLayout
    {
        Auto,           // 1 ~ 4 variable layout base on the total.
        SingleVideo,    // only to show one video, please refer to page 30 in business case 3.8 x1 Layout
        ShowCase_2,     // Show Case layout, with two videos. ( one large but not displayed , one small display at the top )
        ShowCase_3,     // Show Case layout, with three videos. ( one large video display , and two more small ones displayed at the top )
        ShowCase_4,     // Show Case layout, Four videos. ( one large and three small display)
        OnSide,         // On side layout, 5 - many videos
        Grid_2,         // Grid layout, with two videos. 
        Grid_3,         // Grid layout, with three videos.
        Grid_4          // Grid layout, Four videos. 
    };
}
