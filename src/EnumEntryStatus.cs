namespace TubeBox
{
    /// <summary>
    /// Processing state of an <see cref="Entry"/>. The grid shows each state by its name through
    /// I18N, so every name has a localized string.
    /// </summary>
    public enum EnumEntryStatus
    {
        STATUS_PENDING,
        /// <summary>
        /// A pending entry waits in the download queue.
        /// </summary>
        STATUS_IN_QUEUE = STATUS_PENDING,
        STATUS_PREPARE,
        STATUS_DOWNLOAD,
        STATUS_DOWNLOAD_COMPLETE,
        STATUS_CONVERT,
        STATUS_FINISH,
        STATUS_CANCEL,
        STATUS_ERROR_PREPARE,
        STATUS_ERROR_DOWNLOAD,
        STATUS_ERROR_CONVERT
    }
}
