namespace Flare.SessionService.Enums
{
    /// <summary>
    /// Dial pad keys; Zero through Nine match their numeric value 0 to 9, with Star 10, Pound 11,
    /// Plus 12.
    /// </summary>
    public enum SessionDigit
    {
        Zero,
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Star,
        Pound,
        Plus
    }
}
