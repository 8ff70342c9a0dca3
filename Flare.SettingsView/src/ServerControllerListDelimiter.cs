/*
 * Defines four string constants: three single-character delimiters and one key prefix that ends in
 * an equals sign.
 */
namespace Flare.SettingsView {

    public static class ServerControllerListDelimiter {

        public const string ServerControllerDelimiter = ",";
        public const string ServerIPTransportDelimiter = ";";
        public const string ServerIPPortDelimiter = ":";
        public const string Transport = "transport=";

    }

}
