root
    software: Programs
        megalith: Megalith
            releasenotes: Release notes
component: Megalith
    First release: 1.0
        Meta-text parser
        Console and file diagnostics: Feature
        Crash on an empty file: BugFix
    Fixes: update 1.0.1
        Faster pattern matching: Refactor
        Wrong hour in the file log;: BugFix
    Planned
        Selectors for nested nodes
