// Stand-in for the Facebook SDK (Facebook.Unity): initialisation and app activation events, printed.
using System;

namespace Facebook.Unity {
    public static class FB {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete) {
            IsInitialized = true;
            Console.WriteLine("Facebook SDK initialised");
            onInitComplete();
        }

        public static void ActivateApp() {
            Console.WriteLine(IsInitialized ? "Facebook app activated" : "Facebook error: ActivateApp before FB.Init");
        }
    }
}
