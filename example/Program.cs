/*
 * Runs UpLoadFile with the size limit given as the first argument and prints the outcome.
 */
using System;
using Controls.FileManage;

class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string fileName;
        byte[] bytes = ClassFileManage.UpLoadFile(int.Parse(args[0]), out fileName);
        Console.WriteLine(bytes == null ? "No file was read." : fileName + ": " + bytes.Length + " bytes");
    }
}
