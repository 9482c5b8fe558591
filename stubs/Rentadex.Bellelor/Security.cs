// Stand-in for the maker's Rentadex.Bellelor.Security library: only the members CatCommon calls.
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Rentadex.Bellelor.Security
{
    /// <summary>A certificate of the server's chain that did not validate.</summary>
    public class ErroredSslChainElement
    {
        public ErroredSslChainElement(X509ChainElement chainElement, string description)
        {
            ChainElement = chainElement;
            Description = description;
        }

        public X509ChainElement ChainElement { get; }

        public string Description { get; }
    }

    /// <summary>The SSL policy errors of the last web call and the chain elements that caused them.</summary>
    public class SslPolicyErrorsInformation
    {
        public SslPolicyErrorsInformation(SslPolicyErrors policyErrors, ErroredSslChainElement[] erroredChainElements)
        {
            PolicyErrors = policyErrors;
            ErroredChainElements = erroredChainElements;
        }

        public SslPolicyErrors PolicyErrors { get; }

        public ErroredSslChainElement[] ErroredChainElements { get; }
    }

    /// <summary>A web call refused because the server's certificate did not pass the SSL policy.</summary>
    public class SslPolicyException : Exception
    {
        public SslPolicyException(SslPolicyErrorsInformation information, WebException innerException)
            : base("The server's certificate was refused: " + information.PolicyErrors, innerException)
        {
            Information = information;
        }

        public SslPolicyErrorsInformation Information { get; }
    }
}
