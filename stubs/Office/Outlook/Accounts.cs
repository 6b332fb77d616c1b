// Stand-in for Microsoft.Office.Interop.Outlook.Accounts: the session's mail accounts (1-based, as Outlook's collections).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class Accounts : IEnumerable
    {
        private readonly List<Account> accounts = new List<Account>();

        public int Count
        {
            get { return accounts.Count; }
        }

        public Account this[object Index]
        {
            get { return accounts[(int)Index - 1]; }
        }

        /// <summary>Adds an account to the session (for tests and the host example).</summary>
        public Account Add(string displayName)
        {
            var account = new Account(displayName);
            accounts.Add(account);
            return account;
        }

        public IEnumerator GetEnumerator()
        {
            return accounts.ToArray().GetEnumerator();
        }
    }
}
