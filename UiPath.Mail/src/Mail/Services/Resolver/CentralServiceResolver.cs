/*
 * Gives the process one shared resolver. It is created lazily and thread-safely on the first read
 * of Instance, and the private constructor stops other code from making more.
 */
using System;

namespace UiPath.Mail.Services.Resolver
{
    internal sealed class CentralServiceResolver : ServiceResolver
    {
        private CentralServiceResolver()
        {
        }

        public static CentralServiceResolver Instance
        {
            get
            {
                return _lazyInstance.Value;
            }
        }

        private static readonly Lazy<CentralServiceResolver> _lazyInstance =
            new Lazy<CentralServiceResolver>(() => new CentralServiceResolver());
    }
}
