// Stand-in for the in-app purchase store: it answers unpaid, unless a test's own call marks an item paid.
using System;

public static class InAppStore
{
    public static string paidItem;

    public static void Buy(string itemId, Action onPaid)
    {
        if (itemId == paidItem)
        {
            onPaid();
        }
    }
}
