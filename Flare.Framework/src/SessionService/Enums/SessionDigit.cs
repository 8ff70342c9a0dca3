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
        Plus,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        EIGHT = Eight,
        FIVE = Five,
        FOUR = Four,
        Key0 = Zero,
        Key1 = One,
        Key2 = Two,
        Key3 = Three,
        Key4 = Four,
        Key5 = Five,
        Key6 = Six,
        Key7 = Seven,
        Key8 = Eight,
        Key9 = Nine,
        KeyPlus = Plus,
        KeyPound = Pound,
        KeyStar = Star,
        NINE = Nine,
        ONE = One,
        POUND = Pound,
        SEVEN = Seven,
        SIX = Six,
        STAR = Star,
        THREE = Three,
        TWO = Two,
        ZERO = Zero
    }
}
