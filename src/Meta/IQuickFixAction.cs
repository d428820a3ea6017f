namespace Megalith.Meta {

    /// <summary>
    /// A fix offered together with a message; receivers decide what to do with it.
    /// </summary>
    public interface IQuickFixAction {
    }

    public interface IQuickFixActionFactory {
        IQuickFixAction Create(MetaTextLine node);
    }

    public interface IMessageDecoder {
        string FormatMessage(string kind, string message);
    }

}
