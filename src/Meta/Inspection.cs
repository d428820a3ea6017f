/*
 * Pairs a severity with message text, so a check is reported as one value.
 */
namespace Megalith.Meta {

    public class Inspection {
        public Severity Severity {get;set;}
        public string Error {get;set;}
    }

}
