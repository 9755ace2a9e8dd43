// A plain stand-in for the app store's billing service, which can't be reached here. It answers
// unpaid and restores nothing that was not paid; only a test's own call may put a product in Paid.
using System;
using System.Collections.Generic;
using System.Linq;

public static class Store
{
    public static readonly HashSet<string> Paid = new HashSet<string>();

    public static bool Purchase(string product)
    {
        bool paid = Paid.Contains(product);
        Console.WriteLine($"store purchase {product}: {(paid ? "paid" : "unpaid")}");
        return paid;
    }

    public static List<string> Restore()
    {
        Console.WriteLine($"store restore: {string.Join(", ", Paid)}");
        return Paid.ToList();
    }
}
