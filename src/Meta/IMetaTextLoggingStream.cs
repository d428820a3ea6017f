namespace Megalith.Meta {

    public interface ILoggingStream {
        void RegisterMessage(Severity s, string message);
    }

    /// <summary>
    /// Receives messages about a meta-text file: on a node, on a line span, or on the whole file.
    /// </summary>
    public interface IMetaTextLoggingStream {
        void RegisterMessage(Severity s, MetaTextSelectionMode mode, MetaTextLine node, string message, params IQuickFixAction[] quickFix);
        void RegisterMessage(Severity s, int line, int start, int stop, string error, params IQuickFixAction[] quickFix);
        void RegisterMessage(Severity s, string error, params IQuickFixAction[] quickFix);
        void RegisterMarker(int line, string message);
        void RegisterRegion(int line, string message);
        string FileName {get;set;}
    }

}
