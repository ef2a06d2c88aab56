/*
 * Two enums naming media kinds; the internal one adds a fifth member, Non.
 */
namespace pribera
{
    public enum FileCategories
    {
        Audio,Video,Picture,Book
    }
    enum MultiMediaFileType
    {
       Audio,Video,Pictures,Books,Non
    }
}
