// Stand-in for the host's storage library Sytazo.Storage: what a savable tile and its save info use.
namespace Sytazo.Storage
{
    public interface ISavable<T>
    {
        T GetSaveInfo();

        void SetSaveInfo(T saveInfo);
    }
}

namespace Sytazo.Storage.Standard
{
    /// <summary>
    /// The storable form of a System.Uri: it keeps the Uri's string.
    /// </summary>
    public class Uri
    {
        public string Value { get; set; }

        public static explicit operator Uri(System.Uri uri)
        {
            return uri == null ? null : new Uri { Value = uri.OriginalString };
        }

        public static explicit operator System.Uri(Uri uri)
        {
            return uri == null ? null : new System.Uri(uri.Value, System.UriKind.RelativeOrAbsolute);
        }
    }
}
