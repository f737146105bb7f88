// Example of selroTo.Api: opens a database through Factory.Databases, lists its cubes and dimensions, reads and writes a cell.
using System;
using selroTo.Api;

namespace ApiExample
{
    static class Program
    {
        /// <summary>
        /// ApiExample.exe HOST[:PORT] DATABASE [USER PASSWORD], e.g. 127.0.0.1:34323 Sales
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ApiExample.exe HOST[:PORT] DATABASE [USER PASSWORD]");
                return 2;
            }
            Database db = Factory.Databases.Open(Provider.selroTo, args[0], args[1], args.Length > 2 ? args[2] : "", args.Length > 3 ? args[3] : "");
            Cube first = null;
            foreach (Cube cube in db.Cubes)
            {
                first = first ?? cube;
                Console.Write("cube " + cube.Name + ":");
                foreach (CubeDimension dimension in cube.Dimensions)
                    Console.Write(" " + dimension.Name);
                Console.WriteLine();
            }
            foreach (Dimension dimension in db.Dimensions)
                Console.WriteLine("dimension " + dimension.Name + ": " + dimension.Members.Count + " members");
            if (first != null)
            {
                // the first base member of each dimension of the first cube
                string[] names = new string[first.Dimensions.Count];
                for (int i = 0; i < names.Length; i++)
                    foreach (CubeMember member in first.Dimensions[i].Members)
                        if (member.Children.Count == 0)
                        {
                            names[i] = member.Name;
                            break;
                        }
                Coordinate at = first.CreateCoordinate(names, false);
                FactValue value = first.Read(at);
                Console.WriteLine(first.Name + "[" + string.Join(", ", names) + "] = " + value.DoubleValue);
                first.Write(at, (FactValue)(value.DoubleValue + 1));
                Console.WriteLine("after writing " + (value.DoubleValue + 1) + ": " + first.Read(at).DoubleValue);
            }
            db.Close();
            return 0;
        }
    }
}
