// Stand-in for the EmailValidation NuGet package, which is not served here: a syntax check of one
// e-mail address (dot-atom or quoted local part, '@', domain name or bracketed IP literal).
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace EmailValidation
{
    public static class EmailValidator
    {
        private const string AtextSymbols = "!#$%&'*+-/=?^_`{|}~";

        public static bool Validate(string email)
        {
            // Here a null address makes Validate return false, whereas the EmailValidation package
            // throws ArgumentNullException for null.
            if (string.IsNullOrEmpty(email) || email.Length > 255)
                return false;

            var at = email.LastIndexOf('@');
            if (at < 1 || at > 64)
                return false;

            var local = email.Substring(0, at);
            var domain = email.Substring(at + 1);
            return (IsDotAtom(local) || IsQuotedString(local)) && (IsDomainName(domain) || IsAddressLiteral(domain));
        }

        private static bool IsDotAtom(string local) =>
            local.Split('.').All(atom => atom.Length > 0 && atom.All(c => c < 128 && (char.IsLetterOrDigit(c) || AtextSymbols.IndexOf(c) >= 0)));

        private static bool IsQuotedString(string local)
        {
            if (local.Length < 2 || local[0] != '"' || local[local.Length - 1] != '"')
                return false;

            for (var i = 1; i < local.Length - 1; i++)
            {
                if (local[i] == '\\')
                {
                    if (++i == local.Length - 1)
                        return false;
                }
                else if (local[i] == '"' || local[i] < ' ' || local[i] > '~')
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsDomainName(string domain)
        {
            var labels = domain.Split('.');
            return labels.Length > 1 && labels.All(label =>
                label.Length > 0 && label.Length <= 63 && label[0] != '-' && label[label.Length - 1] != '-'
                && label.All(c => c == '-' || (c < 128 && char.IsLetterOrDigit(c))));
        }

        private static bool IsAddressLiteral(string domain)
        {
            if (domain.Length < 3 || domain[0] != '[' || domain[domain.Length - 1] != ']')
                return false;

            var literal = domain.Substring(1, domain.Length - 2);
            if (literal.StartsWith("IPv6:", System.StringComparison.OrdinalIgnoreCase))
                return IPAddress.TryParse(literal.Substring(5), out var v6) && v6.AddressFamily == AddressFamily.InterNetworkV6;

            return literal.Split('.').Length == 4 && IPAddress.TryParse(literal, out var v4) && v4.AddressFamily == AddressFamily.InterNetwork;
        }
    }
}
