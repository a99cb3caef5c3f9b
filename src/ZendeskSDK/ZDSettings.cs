/*
 * Declares the logging levels, the sort field and the sort direction options.
 */
namespace ZendeskSDK
{
    public enum LogLevel { Error, Warn, Info, Debug, Verbose}

    public enum SortBy { Position, Title, CreatedAt, UpdatedAt }
    public enum SortOrder { Ascending, Descending }
}
