namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum BoxStatusCode
    {
        /// <summary>
        /// Bit flags, so a status can combine several values, e.g. 2|8 = 10.
        /// </summary>
        NEED_CAPTCHA = 2,
        NEED_NICK = 4,
        NEED_PASSCODE = 8,
        LOCKED = 16,
        OUT_OF_CONTINGENT = 32,
        NOT_AUTHORIZED = 64, //no access to box
        NOT_FOUND = 128, //box not found
        SEE_OWNBOX = 256 //active session for own box
    }
}
