// A plain stand-in for the app store's billing, which can't be reached here. It answers unpaid and
// restores nothing that was not paid; only a test's own call may put a product in Paid.
using System;
using System.Collections.Generic;

public static class Store
{
    public static readonly HashSet<string> Paid = new();

    public static bool Purchase(string product)
    {
        Console.WriteLine($"store purchase {product}: {(Paid.Contains(product) ? "paid" : "unpaid")}");
        return Paid.Contains(product);
    }

    public static List<string> Restore()
    {
        Console.WriteLine($"store restore: {string.Join(", ", Paid)}");
        return new(Paid);
    }
}
