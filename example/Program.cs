using System;

// Example: encrypt a text with DesForAsp.Des and decrypt it back.
// Usage: Example.exe <text> <8-character key>
class Program
{
    static void Main(string[] args)
    {
        DesForAsp.Des des = new DesForAsp.Des();
        string encrypted = des.encode(args[0], args[1]);
        Console.WriteLine(encrypted);
        Console.WriteLine(des.decode(encrypted, args[1]));
    }
}
