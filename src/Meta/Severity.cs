namespace Megalith.Meta {

    public enum Severity { Regular, Warning, Error, Fatal, Debug, Suggestion }

    /// <summary>
    /// What part of a line a node-based message points at: the key alone or the whole text.
    /// </summary>
    public enum MetaTextSelectionMode { Key, AllText }

}
