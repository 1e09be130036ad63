/*
 * Builds a fixed roster of 400 Name entries once, in the static constructor, gives each a
 * territory from GameState according to its position in the list, and then serves lookups and
 * random picks from that single shared list. C# runs the static constructor before the first call
 * to any static method, so every caller sees the complete table with territories already assigned.
 * GetByOutlawRank and Get scan the list and return the first match or null. The two RandomName
 * overloads draw with UnityEngine.Random, and one of them retries up to 1000 times to skip entries
 * the caller passes in as already used. Every method hands out the list's own Name objects rather
 * than copies.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no instance state: every member is static and works on the one shared list, so callers
/// reach it through the type name, for example Names.RandomName(), and never need an instance.
/// </summary>
public class Names
{
    /// <summary>
    /// The one roster that all methods share. It is filled by the static constructor and no method
    /// in this class changes it afterwards. Name is a reference type, as the null assigned to a
    /// Name in RandomName(List&lt;Name&gt;) shows, so the list holds references. A Name returned by
    /// any lookup is the same object stored here, and a change a caller makes to it is seen by
    /// every later lookup and draw.
    /// </summary>
    static List<Name> List;
    /// <summary>
    /// C# runs a static constructor at most once, before the first access to any static member. The
    /// first call to GetByOutlawRank, Get or either RandomName therefore triggers the whole build,
    /// and every later call sees the full list with territories set. If anything in here throws,
    /// the type fails to initialise and each later use of Names throws TypeInitializationException
    /// instead of returning a result.
    /// </summary>
    static Names()
    {
        // The build runs only while the field is still null. On the single static constructor run
        // it has not yet been assigned, so the block executes and fills it.
        if (List == null)
        {
            // Entries are added in a fixed order that the rest of the code depends on. The
            // territory loop below assigns by position, and each Find call returns the first match
            // in this order. Moving, inserting or removing a line therefore changes which
            // territory an entry gets and which entry a lookup returns.
            List = new List<Name>();
            // Every entry passes two strings and eight integers. The first integer counts up from
            // 1 to 400 in list order, so it is always the entry's index plus one. The second
            // follows ((index + 1) % 4) + 1, giving 2, 3, 4, 1 and repeating. The third is index /
            // 4 + 1 with integer division, so it climbs by one every four entries, from 1 here to
            // 100 on the last line. Several strings repeat in either column across the table, so
            // neither string alone picks out one entry.
            List.Add(new Name("Garrin", "Bonjour", 1, 2, 1, 8, 1, 3, 1, 1));
            List.Add(new Name("Jeremiah", "Russell", 2, 3, 1, 10, 6, 0, 0, 9));
            List.Add(new Name("Willie", "Nelson", 3, 4, 1, 15, 4, 3, 1, 8));
            List.Add(new Name("Tracy", "Carpenter", 4, 1, 1, 12, 0, 1, 0, 3));
            // Index 4 starts the second group of four. The third integer first steps from 1 to 2
            // (4 / 4 + 1 = 2), and the second integer is back to 2 ((4 + 1) % 4 + 1 = 2).
            List.Add(new Name("Ray", "Marshall", 5, 2, 2, 13, 0, 3, 1, 0));
            List.Add(new Name("Hugo", "Ward", 6, 3, 2, 32, 5, 0, 1, 9));
            List.Add(new Name("Abel", "Alvarez", 7, 4, 2, 16, 0, 3, 1, 8));
            List.Add(new Name("Kevin", "Hudson", 8, 1, 2, 17, 2, 3, 0, 4));
            List.Add(new Name("Jerry", "Alvarado", 9, 2, 3, 20, 6, 3, 0, 1));
            List.Add(new Name("Lewis", "Sharp", 10, 3, 3, 16, 6, 3, 1, 1));
            List.Add(new Name("Harry", "Greer", 11, 4, 3, 16, 2, 3, 1, 5));
            List.Add(new Name("Israel", "Lynch", 12, 1, 3, 16, 2, 0, 1, 7));
            List.Add(new Name("Emanuel", "Mack", 13, 2, 4, 6, 1, 3, 1, 3));
            List.Add(new Name("Sherman", "Little", 14, 3, 4, 21, 5, 3, 1, 2));
            List.Add(new Name("Clyde", "Berry", 15, 4, 4, 12, 1, 3, 1, 6));
            List.Add(new Name("Wilfred", "Schwartz", 16, 1, 4, 32, 1, 1, 0, 5));
            List.Add(new Name("Andy", "Lamb", 17, 2, 5, 18, 5, 0, 1, 1));
            List.Add(new Name("Rickey", "Mendez", 18, 3, 5, 26, 3, 2, 1, 9));
            List.Add(new Name("Cary", "Mcbride", 19, 4, 5, 19, 6, 3, 0, 10));
            List.Add(new Name("Edward", "Gilbert", 20, 1, 5, 28, 1, 2, 0, 2));
            List.Add(new Name("Douglas", "Swanson", 21, 2, 6, 9, 6, 0, 0, 1));
            List.Add(new Name("Geoffrey", "Padilla", 22, 3, 6, 22, 5, 0, 0, 6));
            List.Add(new Name("Jonathan", "Graham", 23, 4, 6, 16, 0, 3, 1, 3));
            List.Add(new Name("Carlos", "Roberson", 24, 1, 6, 23, 1, 2, 1, 9));
            List.Add(new Name("Irving", "Harvey", 25, 2, 7, 28, 4, 0, 1, 0));
            List.Add(new Name("Jonathon", "Mills", 26, 3, 7, 4, 4, 2, 1, 1));
            List.Add(new Name("Carlton", "Lane", 27, 4, 7, 1, 2, 1, 0, 0));
            List.Add(new Name("Garry", "Drake", 28, 1, 7, 28, 1, 0, 1, 2));
            List.Add(new Name("Gene", "Rodriguez", 29, 2, 8, 12, 3, 0, 0, 0));
            List.Add(new Name("Glenn", "Howard", 30, 3, 8, 5, 1, 3, 1, 2));
            List.Add(new Name("Darrell", "Sparks", 31, 4, 8, 31, 5, 1, 1, 3));
            List.Add(new Name("Dewey", "Jefferson", 32, 1, 8, 2, 4, 2, 0, 10));
            List.Add(new Name("Gerard", "Alexander", 33, 2, 9, 13, 6, 2, 0, 9));
            List.Add(new Name("Manuel", "Simpson", 34, 3, 9, 12, 5, 0, 1, 6));
            List.Add(new Name("Henry", "Harmon", 35, 4, 9, 32, 2, 2, 1, 7));
            List.Add(new Name("Jose", "Lowe", 36, 1, 9, 29, 1, 1, 0, 3));
            List.Add(new Name("Fredrick", "Guzman", 37, 2, 10, 8, 1, 1, 1, 9));
            List.Add(new Name("Billy", "Santos", 38, 3, 10, 9, 0, 1, 1, 7));
            List.Add(new Name("Rodney", "Chambers", 39, 4, 10, 18, 4, 3, 0, 2));
            List.Add(new Name("Leslie", "Owen", 40, 1, 10, 29, 2, 1, 0, 5));
            List.Add(new Name("Kelly", "Kennedy", 41, 2, 11, 21, 6, 1, 1, 0));
            List.Add(new Name("Marshall", "Powell", 42, 3, 11, 20, 4, 1, 0, 8));
            List.Add(new Name("Van", "Owens", 43, 4, 11, 1, 1, 2, 0, 5));
            List.Add(new Name("Oscar", "Houston", 44, 1, 11, 4, 4, 2, 1, 8));
            List.Add(new Name("Earl", "Harper", 45, 2, 12, 22, 2, 3, 0, 0));
            List.Add(new Name("Scott", "Jensen", 46, 3, 12, 24, 0, 2, 1, 8));
            List.Add(new Name("Austin", "Willis", 47, 4, 12, 30, 5, 2, 0, 7));
            List.Add(new Name("Alexander", "Holland", 48, 1, 12, 14, 0, 1, 0, 10));
            List.Add(new Name("Shaun", "Stephens", 49, 2, 13, 4, 1, 3, 0, 2));
            List.Add(new Name("Nelson", "Joseph", 50, 3, 13, 23, 5, 1, 0, 2));
            List.Add(new Name("Joel", "Green", 51, 4, 13, 28, 3, 2, 1, 2));
            List.Add(new Name("Joe", "Olson", 52, 1, 13, 17, 0, 3, 1, 9));
            List.Add(new Name("Omar", "Yates", 53, 2, 14, 5, 3, 3, 0, 8));
            List.Add(new Name("Dennis", "Wilkerson", 54, 3, 14, 32, 2, 1, 0, 3));
            List.Add(new Name("Ted", "Boyd", 55, 4, 14, 5, 4, 0, 1, 4));
            List.Add(new Name("Tommy", "Gibbs", 56, 1, 14, 17, 6, 1, 1, 9));
            List.Add(new Name("Felipe", "Rowe", 57, 2, 15, 21, 4, 2, 0, 7));
            List.Add(new Name("Marion", "Schneider", 58, 3, 15, 17, 0, 0, 0, 5));
            List.Add(new Name("Antonio", "Moss", 59, 4, 15, 12, 4, 1, 1, 4));
            List.Add(new Name("Greg", "Moody", 60, 1, 15, 21, 6, 1, 1, 9));
            List.Add(new Name("Ronnie", "Tran", 61, 2, 16, 23, 3, 1, 1, 3));
            List.Add(new Name("Pat", "Mccarthy", 62, 3, 16, 1, 3, 1, 0, 0));
            List.Add(new Name("Sidney", "Wallace", 63, 4, 16, 15, 6, 2, 0, 0));
            List.Add(new Name("Guillermo", "Shelton", 64, 1, 16, 3, 5, 3, 0, 1));
            List.Add(new Name("Hugh", "Delgado", 65, 2, 17, 7, 6, 0, 1, 6));
            List.Add(new Name("Jake", "Medina", 66, 3, 17, 19, 2, 1, 0, 1));
            List.Add(new Name("Arnold", "Horton", 67, 4, 17, 33, 1, 3, 1, 2));
            List.Add(new Name("Jared", "Bryan", 68, 1, 17, 9, 3, 3, 0, 0));
            List.Add(new Name("Victor", "Morrison", 69, 2, 18, 15, 1, 3, 0, 7));
            List.Add(new Name("Arthur", "Hart", 70, 3, 18, 4, 5, 1, 0, 1));
            List.Add(new Name("Lamar", "Marsh", 71, 4, 18, 12, 2, 0, 0, 4));
            List.Add(new Name("Clifton", "Franklin", 72, 1, 18, 1, 2, 1, 0, 9));
            List.Add(new Name("Alfonso", "Nichols", 73, 2, 19, 13, 4, 0, 1, 0));
            List.Add(new Name("Adrian", "Colon", 74, 3, 19, 25, 4, 0, 1, 8));
            List.Add(new Name("Jan", "Adkins", 75, 4, 19, 31, 0, 3, 1, 8));
            List.Add(new Name("Jerome", "Simon", 76, 1, 19, 12, 0, 2, 0, 3));
            List.Add(new Name("Jeremy", "Dunn", 77, 2, 20, 3, 5, 1, 0, 2));
            List.Add(new Name("Amos", "Vega", 78, 3, 20, 27, 1, 2, 1, 7));
            List.Add(new Name("Darrin", "Hill", 79, 4, 20, 16, 2, 1, 1, 7));
            List.Add(new Name("Kenneth", "Diaz", 80, 1, 20, 22, 2, 1, 1, 8));
            List.Add(new Name("Terrell", "Dennis", 81, 2, 21, 3, 4, 2, 1, 4));
            List.Add(new Name("Ramiro", "Blair", 82, 3, 21, 2, 6, 2, 1, 10));
            List.Add(new Name("Fernando", "Price", 83, 4, 21, 5, 4, 2, 1, 9));
            List.Add(new Name("Stanley", "Hodges", 84, 1, 21, 32, 2, 2, 1, 7));
            List.Add(new Name("Kirk", "Miller", 85, 2, 22, 1, 1, 0, 1, 0));
            List.Add(new Name("Marc", "Fisher", 86, 3, 22, 6, 3, 1, 1, 6));
            List.Add(new Name("Elbert", "Barber", 87, 4, 22, 8, 5, 3, 1, 7));
            List.Add(new Name("Felix", "Jimenez", 88, 1, 22, 3, 5, 2, 1, 7));
            List.Add(new Name("Willis", "Leonard", 89, 2, 23, 6, 5, 0, 0, 6));
            List.Add(new Name("Marlon", "Cortez", 90, 3, 23, 16, 5, 0, 1, 3));
            List.Add(new Name("Curtis", "Hernandez", 91, 4, 23, 6, 6, 2, 1, 6));
            List.Add(new Name("Cedric", "Foster", 92, 1, 23, 32, 0, 1, 1, 6));
            List.Add(new Name("Mike", "Robertson", 93, 2, 24, 33, 6, 0, 0, 8));
            List.Add(new Name("Elmer", "Matthews", 94, 3, 24, 19, 5, 1, 1, 1));
            List.Add(new Name("Herbert", "Tyler", 95, 4, 24, 28, 5, 1, 0, 3));
            List.Add(new Name("Aubrey", "Haynes", 96, 1, 24, 1, 5, 0, 1, 5));
            List.Add(new Name("Bruce", "Rodriquez", 97, 2, 25, 22, 2, 2, 1, 6));
            List.Add(new Name("Claude", "Wilkins", 98, 3, 25, 34, 5, 3, 1, 7));
            List.Add(new Name("Orlando", "Hicks", 99, 4, 25, 15, 3, 1, 1, 8));
            List.Add(new Name("Angel", "Hale", 100, 1, 25, 19, 6, 1, 0, 7));
            List.Add(new Name("Andrew", "Baldwin", 101, 2, 26, 15, 1, 3, 0, 4));
            List.Add(new Name("Pete", "Gordon", 102, 3, 26, 27, 3, 0, 0, 8));
            List.Add(new Name("Julio", "Rios", 103, 4, 26, 4, 2, 0, 0, 1));
            List.Add(new Name("Lynn", "Dunn", 104, 1, 26, 30, 3, 3, 1, 4));
            List.Add(new Name("Jeffrey", "Walton", 105, 2, 27, 11, 5, 0, 1, 4));
            List.Add(new Name("Wallace", "Chambers", 106, 3, 27, 30, 3, 3, 1, 6));
            List.Add(new Name("Curtis", "Chapman", 107, 4, 27, 27, 3, 0, 0, 3));
            List.Add(new Name("Gerard", "Medina", 108, 1, 27, 21, 0, 0, 1, 1));
            List.Add(new Name("Amos", "Perkins", 109, 2, 28, 33, 5, 0, 1, 0));
            List.Add(new Name("Jorge", "Bass", 110, 3, 28, 18, 5, 3, 0, 10));
            List.Add(new Name("Malcolm", "Newton", 111, 4, 28, 11, 5, 0, 1, 4));
            List.Add(new Name("Laurence", "Myers", 112, 1, 28, 28, 6, 0, 1, 0));
            List.Add(new Name("Orville", "Gibbs", 113, 2, 29, 29, 4, 3, 0, 1));
            List.Add(new Name("Ernesto", "King", 114, 3, 29, 15, 6, 0, 0, 3));
            List.Add(new Name("William", "Rodriguez", 115, 4, 29, 32, 2, 1, 1, 9));
            List.Add(new Name("Juan", "Stephens", 116, 1, 29, 15, 1, 0, 0, 0));
            List.Add(new Name("Terrance", "Ballard", 117, 2, 30, 33, 1, 3, 0, 7));
            List.Add(new Name("Bobby", "Henderson", 118, 3, 30, 27, 6, 1, 1, 6));
            List.Add(new Name("Gabriel", "James", 119, 4, 30, 33, 3, 1, 0, 8));
            List.Add(new Name("Alex", "Gilbert", 120, 1, 30, 3, 3, 1, 0, 5));
            List.Add(new Name("Willie", "Sanders", 121, 2, 31, 22, 0, 1, 0, 5));
            List.Add(new Name("Marshall", "Nichols", 122, 3, 31, 18, 2, 0, 1, 10));
            List.Add(new Name("Antonio", "Dixon", 123, 4, 31, 12, 4, 2, 0, 7));
            List.Add(new Name("Alan", "Cooper", 124, 1, 31, 3, 6, 0, 1, 6));
            List.Add(new Name("Preston", "Griffin", 125, 2, 32, 24, 5, 2, 1, 6));
            List.Add(new Name("Dwight", "Malone", 126, 3, 32, 28, 3, 1, 0, 5));
            List.Add(new Name("Alonzo", "Mack", 127, 4, 32, 3, 6, 3, 0, 7));
            List.Add(new Name("Sammy", "Peterson", 128, 1, 32, 8, 5, 2, 1, 4));
            List.Add(new Name("Alfredo", "Guerrero", 129, 2, 33, 26, 3, 3, 0, 2));
            List.Add(new Name("Rudy", "Benson", 130, 3, 33, 29, 5, 2, 1, 0));
            List.Add(new Name("Lance", "Erickson", 131, 4, 33, 24, 2, 1, 0, 4));
            List.Add(new Name("Alton", "Sharp", 132, 1, 33, 1, 4, 1, 0, 0));
            List.Add(new Name("Wade", "Mann", 133, 2, 34, 16, 4, 2, 0, 9));
            List.Add(new Name("Brent", "Collins", 134, 3, 34, 27, 3, 3, 1, 7));
            List.Add(new Name("Marcos", "Clarke", 135, 4, 34, 10, 4, 0, 0, 9));
            List.Add(new Name("Dexter", "Berry", 136, 1, 34, 32, 6, 0, 1, 1));
            List.Add(new Name("Gordon", "Bailey", 137, 2, 35, 10, 5, 2, 1, 6));
            List.Add(new Name("Bob", "Williamson", 138, 3, 35, 19, 0, 0, 1, 5));
            List.Add(new Name("Ignacio", "Zimmerman", 139, 4, 35, 25, 4, 0, 0, 5));
            List.Add(new Name("Kevin", "Wilkerson", 140, 1, 35, 7, 4, 2, 0, 5));
            List.Add(new Name("Irvin", "Gibson", 141, 2, 36, 23, 0, 2, 0, 10));
            List.Add(new Name("Bradford", "Mclaughlin", 142, 3, 36, 12, 5, 2, 0, 5));
            List.Add(new Name("Guillermo", "Holt", 143, 4, 36, 20, 4, 2, 1, 4));
            List.Add(new Name("Zachary", "Tran", 144, 1, 36, 29, 2, 1, 1, 6));
            List.Add(new Name("Hector", "Wong", 145, 2, 37, 2, 3, 1, 0, 6));
            List.Add(new Name("Terry", "Keller", 146, 3, 37, 30, 4, 2, 1, 2));
            List.Add(new Name("Andy", "Webb", 147, 4, 37, 19, 4, 2, 1, 4));
            List.Add(new Name("Alfred", "Mullins", 148, 1, 37, 31, 3, 2, 1, 3));
            List.Add(new Name("Doug", "Doyle", 149, 2, 38, 5, 5, 0, 1, 7));
            List.Add(new Name("Trevor", "Love", 150, 3, 38, 20, 3, 0, 1, 5));
            List.Add(new Name("Andres", "Hudson", 151, 4, 38, 18, 1, 1, 0, 0));
            List.Add(new Name("Darrell", "Harper", 152, 1, 38, 29, 4, 3, 1, 7));
            List.Add(new Name("Bryant", "Moss", 153, 2, 39, 22, 4, 1, 0, 7));
            List.Add(new Name("David", "Townsend", 154, 3, 39, 11, 1, 1, 1, 10));
            List.Add(new Name("Paul", "Mccormick", 155, 4, 39, 26, 3, 0, 0, 9));
            List.Add(new Name("Roberto", "Patton", 156, 1, 39, 8, 1, 2, 0, 6));
            List.Add(new Name("Alfonso", "Garner", 157, 2, 40, 19, 0, 2, 1, 0));
            List.Add(new Name("Ricky", "Lloyd", 158, 3, 40, 11, 6, 0, 1, 2));
            List.Add(new Name("Ross", "Hardy", 159, 4, 40, 14, 1, 3, 0, 2));
            // Index 159 is the last entry the loop below gives GameState.HomeTerritory, since 159
            // < 160. Its first integer is 160, and its third is 159 / 4 + 1 = 40.
            List.Add(new Name("Javier", "Alvarado", 160, 1, 40, 11, 0, 1, 1, 2));
            // Index 160 fails the i < 160 test and passes i < 240, so this entry and the next 79
            // take GameState.FirstOtherTerritory. Its first integer is 161, and its third is 160 /
            // 4 + 1 = 41.
            List.Add(new Name("Shannon", "Potter", 161, 2, 41, 6, 5, 1, 1, 8));
            List.Add(new Name("Randolph", "Nunez", 162, 3, 41, 10, 0, 2, 0, 3));
            List.Add(new Name("Johnny", "Ortega", 163, 4, 41, 5, 0, 3, 0, 9));
            List.Add(new Name("Rolando", "Bennett", 164, 1, 41, 18, 0, 0, 1, 9));
            List.Add(new Name("Oliver", "Stevenson", 165, 2, 42, 33, 0, 1, 1, 4));
            List.Add(new Name("Kerry", "Duncan", 166, 3, 42, 21, 5, 3, 1, 0));
            List.Add(new Name("Kyle", "Curtis", 167, 4, 42, 24, 2, 1, 1, 1));
            List.Add(new Name("Ronnie", "Jefferson", 168, 1, 42, 18, 1, 0, 1, 1));
            List.Add(new Name("Simon", "Fox", 169, 2, 43, 28, 4, 2, 0, 2));
            List.Add(new Name("Abel", "Turner", 170, 3, 43, 9, 6, 3, 1, 6));
            List.Add(new Name("Moses", "Tyler", 171, 4, 43, 19, 2, 3, 1, 3));
            List.Add(new Name("Tommie", "Fowler", 172, 1, 43, 10, 6, 1, 0, 6));
            List.Add(new Name("Timothy", "Patterson", 173, 2, 44, 12, 3, 0, 0, 9));
            List.Add(new Name("Clint", "Luna", 174, 3, 44, 3, 6, 2, 1, 9));
            List.Add(new Name("Rogelio", "Cain", 175, 4, 44, 18, 1, 2, 0, 7));
            List.Add(new Name("Angelo", "Robinson", 176, 1, 44, 17, 4, 2, 1, 5));
            List.Add(new Name("Arturo", "Higgins", 177, 2, 45, 24, 1, 1, 1, 5));
            List.Add(new Name("George", "Flowers", 178, 3, 45, 28, 5, 1, 0, 4));
            List.Add(new Name("Woodrow", "Lynch", 179, 4, 45, 26, 6, 2, 0, 6));
            List.Add(new Name("Tom", "Carr", 180, 1, 45, 10, 1, 1, 1, 5));
            List.Add(new Name("Tommy", "Lindsey", 181, 2, 46, 4, 4, 3, 0, 3));
            List.Add(new Name("Harvey", "Carpenter", 182, 3, 46, 15, 4, 1, 1, 1));
            List.Add(new Name("Steve", "Knight", 183, 4, 46, 22, 5, 3, 1, 10));
            List.Add(new Name("Alexander", "Henry", 184, 1, 46, 34, 4, 1, 0, 4));
            List.Add(new Name("Lester", "Bowen", 185, 2, 47, 26, 6, 1, 0, 0));
            List.Add(new Name("Corey", "Hampton", 186, 3, 47, 14, 2, 2, 1, 1));
            List.Add(new Name("Colin", "May", 187, 4, 47, 2, 1, 2, 1, 2));
            List.Add(new Name("Cameron", "Howard", 188, 1, 47, 21, 2, 2, 0, 9));
            List.Add(new Name("Jesse", "French", 189, 2, 48, 3, 6, 2, 1, 9));
            List.Add(new Name("Stuart", "Reeves", 190, 3, 48, 29, 0, 1, 0, 5));
            List.Add(new Name("Sherman", "Swanson", 191, 4, 48, 20, 0, 2, 0, 7));
            List.Add(new Name("Louis", "Hunt", 192, 1, 48, 29, 6, 3, 0, 10));
            List.Add(new Name("Terence", "Cohen", 193, 2, 49, 29, 5, 1, 0, 4));
            List.Add(new Name("Clinton", "Ramirez", 194, 3, 49, 25, 2, 2, 1, 4));
            List.Add(new Name("Benny", "Stokes", 195, 4, 49, 13, 0, 0, 0, 4));
            List.Add(new Name("Rickey", "Steele", 196, 1, 49, 26, 5, 3, 0, 0));
            List.Add(new Name("Darrel", "Hines", 197, 2, 50, 24, 2, 0, 0, 3));
            List.Add(new Name("Julian", "Lawrence", 198, 3, 50, 17, 6, 1, 1, 3));
            List.Add(new Name("Geoffrey", "Rogers", 199, 4, 50, 3, 3, 2, 0, 6));
            List.Add(new Name("Hugo", "Terry", 200, 1, 50, 6, 0, 2, 1, 2));
            List.Add(new Name("Frank", "Doyle", 201, 2, 51, 27, 4, 2, 0, 6));
            List.Add(new Name("Clarence", "Jacobs", 202, 3, 51, 8, 1, 0, 1, 10));
            List.Add(new Name("Rodney", "Townsend", 203, 4, 51, 15, 0, 2, 1, 6));
            List.Add(new Name("Lucas", "Underwood", 204, 1, 51, 6, 5, 3, 0, 8));
            List.Add(new Name("Damon", "Morton", 205, 2, 52, 8, 5, 2, 0, 3));
            List.Add(new Name("Carlton", "Hines", 206, 3, 52, 14, 5, 3, 1, 6));
            List.Add(new Name("Jamie", "Simmons", 207, 4, 52, 17, 1, 2, 1, 4));
            List.Add(new Name("Julio", "Matthews", 208, 1, 52, 10, 3, 0, 1, 0));
            List.Add(new Name("Louis", "Schultz", 209, 2, 53, 3, 1, 3, 1, 4));
            List.Add(new Name("Arnold", "Tucker", 210, 3, 53, 19, 5, 3, 1, 2));
            List.Add(new Name("Rickey", "Ramsey", 211, 4, 53, 3, 1, 1, 0, 3));
            List.Add(new Name("Lionel", "Dixon", 212, 1, 53, 24, 4, 0, 0, 8));
            List.Add(new Name("Jeremiah", "Floyd", 213, 2, 54, 28, 2, 0, 0, 0));
            List.Add(new Name("Paul", "Turner", 214, 3, 54, 5, 0, 1, 1, 8));
            List.Add(new Name("Craig", "Becker", 215, 4, 54, 5, 1, 0, 0, 4));
            List.Add(new Name("Jimmie", "Harrington", 216, 1, 54, 34, 1, 0, 0, 10));
            List.Add(new Name("Ramon", "Beck", 217, 2, 55, 3, 3, 0, 0, 2));
            List.Add(new Name("Mitchell", "Walsh", 218, 3, 55, 22, 2, 1, 1, 8));
            List.Add(new Name("Leon", "Mills", 219, 4, 55, 17, 6, 3, 1, 0));
            List.Add(new Name("Max", "Myers", 220, 1, 55, 29, 4, 3, 0, 9));
            List.Add(new Name("Bennie", "Moody", 221, 2, 56, 22, 3, 2, 0, 0));
            List.Add(new Name("Tommy", "Baker", 222, 3, 56, 22, 6, 2, 0, 3));
            List.Add(new Name("Kevin", "Ingram", 223, 4, 56, 1, 1, 3, 1, 10));
            List.Add(new Name("Lowell", "Harris", 224, 1, 56, 26, 2, 1, 1, 10));
            List.Add(new Name("Jonathon", "Armstrong", 225, 2, 57, 4, 1, 1, 1, 4));
            List.Add(new Name("Darrell", "Moran", 226, 3, 57, 24, 6, 0, 0, 0));
            List.Add(new Name("Brad", "Kennedy", 227, 4, 57, 19, 3, 3, 1, 5));
            List.Add(new Name("Tom", "Mcbride", 228, 1, 57, 25, 1, 1, 1, 3));
            List.Add(new Name("Eugene", "Holmes", 229, 2, 58, 10, 1, 2, 0, 0));
            List.Add(new Name("Darren", "Richardson", 230, 3, 58, 29, 2, 1, 1, 7));
            List.Add(new Name("Gilbert", "Reeves", 231, 4, 58, 22, 4, 1, 0, 7));
            List.Add(new Name("Mark", "Delgado", 232, 1, 58, 34, 2, 1, 0, 9));
            List.Add(new Name("Shawn", "Davis", 233, 2, 59, 25, 5, 2, 0, 10));
            List.Add(new Name("Caleb", "Mann", 234, 3, 59, 34, 2, 0, 1, 7));
            List.Add(new Name("Cornelius", "Christensen", 235, 4, 59, 24, 6, 2, 1, 1));
            List.Add(new Name("Emanuel", "Hampton", 236, 1, 59, 5, 2, 3, 0, 9));
            List.Add(new Name("Lester", "Singleton", 237, 2, 60, 34, 5, 2, 0, 4));
            List.Add(new Name("Stephen", "Mack", 238, 3, 60, 20, 3, 0, 0, 5));
            List.Add(new Name("Roderick", "Gonzalez", 239, 4, 60, 0, 3, 0, 0, 8));
            // Index 239 is the last index below 240, so it still takes
            // GameState.FirstOtherTerritory.
            List.Add(new Name("Homer", "Hanson", 240, 1, 60, 12, 6, 1, 0, 8));
            // Index 240 fails both earlier tests and passes i < 320, opening the
            // GameState.SecondOtherTerritory band that runs through index 319.
            List.Add(new Name("Toby", "Aguilar", 241, 2, 61, 32, 4, 1, 0, 3));
            List.Add(new Name("Wendell", "Lindsey", 242, 3, 61, 19, 5, 0, 0, 6));
            List.Add(new Name("Cary", "Vaughn", 243, 4, 61, 0, 0, 0, 0, 5));
            List.Add(new Name("Richard", "Mitchell", 244, 1, 61, 10, 0, 3, 0, 8));
            List.Add(new Name("Derek", "Ball", 245, 2, 62, 18, 1, 2, 0, 9));
            List.Add(new Name("Leland", "Garner", 246, 3, 62, 23, 2, 1, 1, 10));
            List.Add(new Name("Jack", "Williamson", 247, 4, 62, 26, 2, 2, 0, 8));
            List.Add(new Name("Nicholas", "Powers", 248, 1, 62, 1, 5, 0, 0, 7));
            List.Add(new Name("Gabriel", "Welch", 249, 2, 63, 34, 6, 1, 1, 10));
            List.Add(new Name("Sylvester", "Jordan", 250, 3, 63, 14, 6, 1, 0, 8));
            List.Add(new Name("Tim", "Fleming", 251, 4, 63, 25, 5, 3, 0, 2));
            List.Add(new Name("Peter", "Holloway", 252, 1, 63, 8, 1, 2, 1, 4));
            List.Add(new Name("Garry", "Bishop", 253, 2, 64, 19, 6, 3, 1, 1));
            List.Add(new Name("Laurence", "Wilkins", 254, 3, 64, 19, 6, 1, 0, 9));
            List.Add(new Name("Dan", "Goodman", 255, 4, 64, 6, 1, 0, 1, 6));
            List.Add(new Name("Jan", "Norris", 256, 1, 64, 13, 5, 3, 0, 0));
            List.Add(new Name("Aubrey", "Allen", 257, 2, 65, 22, 5, 2, 0, 6));
            List.Add(new Name("Bert", "Stewart", 258, 3, 65, 24, 2, 0, 0, 10));
            List.Add(new Name("Andrew", "Lowe", 259, 4, 65, 2, 5, 1, 0, 5));
            List.Add(new Name("Dustin", "Todd", 260, 1, 65, 26, 1, 1, 1, 5));
            List.Add(new Name("Francisco", "Stokes", 261, 2, 66, 33, 2, 0, 1, 6));
            List.Add(new Name("Courtney", "Cross", 262, 3, 66, 34, 5, 1, 0, 4));
            List.Add(new Name("Doyle", "Horton", 263, 4, 66, 0, 6, 2, 0, 5));
            List.Add(new Name("Tyler", "Jenkins", 264, 1, 66, 23, 4, 0, 1, 4));
            List.Add(new Name("Micheal", "Colon", 265, 2, 67, 24, 2, 1, 0, 6));
            List.Add(new Name("Terry", "Hunt", 266, 3, 67, 1, 0, 1, 0, 1));
            List.Add(new Name("Felix", "Henderson", 267, 4, 67, 21, 2, 3, 0, 5));
            List.Add(new Name("Alfred", "Cox", 268, 1, 67, 1, 1, 0, 1, 10));
            List.Add(new Name("Greg", "Washington", 269, 2, 68, 21, 6, 2, 0, 10));
            List.Add(new Name("Harold", "Willis", 270, 3, 68, 20, 2, 1, 0, 7));
            List.Add(new Name("Timothy", "Holland", 271, 4, 68, 22, 0, 2, 1, 2));
            List.Add(new Name("Cory", "Kelley", 272, 1, 68, 14, 6, 0, 0, 6));
            List.Add(new Name("Jaime", "Yates", 273, 2, 69, 23, 1, 0, 0, 8));
            List.Add(new Name("Dominic", "Rose", 274, 3, 69, 34, 0, 0, 1, 4));
            List.Add(new Name("Rudolph", "Griffin", 275, 4, 69, 10, 5, 3, 0, 7));
            List.Add(new Name("Alfonso", "Patterson", 276, 1, 69, 26, 1, 3, 1, 5));
            List.Add(new Name("Marvin", "Arnold", 277, 2, 70, 15, 4, 1, 1, 2));
            List.Add(new Name("Darrin", "Higgins", 278, 3, 70, 11, 6, 3, 0, 0));
            List.Add(new Name("Phillip", "Moss", 279, 4, 70, 24, 5, 0, 1, 1));
            List.Add(new Name("Zachary", "Burgess", 280, 1, 70, 25, 1, 0, 1, 3));
            List.Add(new Name("Carl", "Williams", 281, 2, 71, 3, 6, 2, 1, 9));
            List.Add(new Name("Carlos", "Obrien", 282, 3, 71, 15, 5, 3, 1, 5));
            List.Add(new Name("Marcos", "Watkins", 283, 4, 71, 22, 0, 0, 1, 7));
            List.Add(new Name("Benny", "Phillips", 284, 1, 71, 18, 3, 2, 1, 10));
            List.Add(new Name("Austin", "Stevens", 285, 2, 72, 32, 1, 1, 0, 7));
            List.Add(new Name("Bob", "Thomas", 286, 3, 72, 34, 3, 2, 0, 9));
            List.Add(new Name("Emilio", "Edwards", 287, 4, 72, 32, 1, 1, 0, 0));
            List.Add(new Name("Alejandro", "Bryan", 288, 1, 72, 25, 0, 1, 0, 7));
            List.Add(new Name("Lawrence", "Lewis", 289, 2, 73, 11, 3, 0, 1, 4));
            List.Add(new Name("Martin", "Sanders", 290, 3, 73, 7, 5, 0, 0, 7));
            List.Add(new Name("Jon", "Vega", 291, 4, 73, 32, 4, 3, 0, 0));
            List.Add(new Name("Juan", "Carlson", 292, 1, 73, 3, 1, 0, 0, 4));
            List.Add(new Name("Bill", "Graves", 293, 2, 74, 0, 0, 1, 1, 7));
            List.Add(new Name("Donald", "Mckinney", 294, 3, 74, 3, 6, 3, 1, 1));
            List.Add(new Name("Dexter", "Garza", 295, 4, 74, 4, 6, 0, 1, 0));
            List.Add(new Name("Casey", "Curtis", 296, 1, 74, 26, 2, 3, 1, 3));
            List.Add(new Name("Eduardo", "Zimmerman", 297, 2, 75, 5, 2, 3, 1, 8));
            List.Add(new Name("Cedric", "Romero", 298, 3, 75, 3, 0, 1, 1, 7));
            List.Add(new Name("Kerry", "Webster", 299, 4, 75, 1, 4, 0, 0, 3));
            List.Add(new Name("Gary", "Carr", 300, 1, 75, 15, 0, 0, 0, 7));
            List.Add(new Name("Santiago", "Coleman", 301, 2, 76, 28, 0, 2, 1, 9));
            List.Add(new Name("Neil", "Gregory", 302, 3, 76, 34, 1, 3, 1, 5));
            List.Add(new Name("Joey", "Wise", 303, 4, 76, 23, 1, 2, 0, 5));
            List.Add(new Name("Alvin", "Weaver", 304, 1, 76, 23, 3, 2, 1, 2));
            List.Add(new Name("Stewart", "Mullins", 305, 2, 77, 19, 1, 2, 0, 6));
            List.Add(new Name("Pat", "Berry", 306, 3, 77, 19, 5, 1, 1, 3));
            List.Add(new Name("Vernon", "Leonard", 307, 4, 77, 3, 0, 0, 1, 8));
            List.Add(new Name("Shane", "Gomez", 308, 1, 77, 25, 0, 1, 1, 6));
            List.Add(new Name("Stuart", "Maxwell", 309, 2, 78, 32, 1, 0, 1, 2));
            List.Add(new Name("Oliver", "Cruz", 310, 3, 78, 6, 3, 2, 1, 9));
            List.Add(new Name("Jacob", "Hammond", 311, 4, 78, 12, 6, 2, 0, 6));
            List.Add(new Name("Steve", "Silva", 312, 1, 78, 0, 1, 0, 0, 3));
            List.Add(new Name("Carroll", "Becker", 313, 2, 79, 34, 4, 0, 0, 0));
            List.Add(new Name("Guillermo", "Pena", 314, 3, 79, 6, 1, 0, 1, 8));
            List.Add(new Name("Scott", "Anderson", 315, 4, 79, 13, 1, 2, 0, 6));
            List.Add(new Name("Terrell", "Howell", 316, 1, 79, 17, 6, 3, 0, 4));
            List.Add(new Name("Francisco", "Sharp", 317, 2, 80, 21, 3, 1, 1, 1));
            List.Add(new Name("Manuel", "Scott", 318, 3, 80, 10, 5, 2, 1, 5));
            List.Add(new Name("Joshua", "Greer", 319, 4, 80, 15, 2, 0, 1, 7));
            // Index 319, first integer 320, is the last entry of the
            // GameState.SecondOtherTerritory band.
            List.Add(new Name("Bryan", "Ortega", 320, 1, 80, 15, 6, 1, 0, 9));
            // Index 320 reaches the final else branch, so from this line to the end every entry
            // takes GameState.RivalTerritory.
            List.Add(new Name("Tim", "Morgan", 321, 2, 81, 9, 4, 3, 0, 0));
            List.Add(new Name("Roland", "Reese", 322, 3, 81, 28, 5, 3, 1, 7));
            List.Add(new Name("Dennis", "Carter", 323, 4, 81, 22, 1, 1, 0, 1));
            List.Add(new Name("Samuel", "Dean", 324, 1, 81, 9, 3, 1, 0, 3));
            List.Add(new Name("Hugh", "Rivera", 325, 2, 82, 30, 3, 3, 1, 3));
            List.Add(new Name("Ramiro", "Morton", 326, 3, 82, 12, 2, 3, 1, 9));
            List.Add(new Name("Roy", "Phelps", 327, 4, 82, 9, 5, 3, 1, 5));
            List.Add(new Name("Ronnie", "Matthews", 328, 1, 82, 29, 6, 2, 1, 3));
            List.Add(new Name("Ben", "Powers", 329, 2, 83, 10, 3, 2, 0, 4));
            List.Add(new Name("Hugo", "Miles", 330, 3, 83, 17, 2, 1, 1, 3));
            List.Add(new Name("Kirk", "Lopez", 331, 4, 83, 4, 0, 2, 0, 4));
            List.Add(new Name("Leonard", "Poole", 332, 1, 83, 21, 2, 3, 1, 0));
            List.Add(new Name("Nathaniel", "Carroll", 333, 2, 84, 19, 6, 2, 0, 7));
            List.Add(new Name("Myron", "Castillo", 334, 3, 84, 15, 6, 3, 1, 6));
            List.Add(new Name("Kelvin", "Sullivan", 335, 4, 84, 13, 5, 3, 0, 5));
            List.Add(new Name("Wilson", "Baldwin", 336, 1, 84, 22, 4, 1, 0, 2));
            List.Add(new Name("Dan", "Spencer", 337, 2, 85, 9, 4, 3, 1, 9));
            List.Add(new Name("Erick", "Munoz", 338, 3, 85, 3, 3, 2, 1, 6));
            List.Add(new Name("Brent", "Long", 339, 4, 85, 11, 2, 2, 1, 7));
            List.Add(new Name("Aaron", "Martinez", 340, 1, 85, 17, 3, 0, 0, 5));
            List.Add(new Name("Mitchell", "Nunez", 341, 2, 86, 4, 6, 1, 0, 7));
            List.Add(new Name("Barry", "Ward", 342, 3, 86, 31, 1, 1, 1, 0));
            List.Add(new Name("Salvatore", "Welch", 343, 4, 86, 21, 1, 0, 1, 3));
            List.Add(new Name("Garry", "Gonzalez", 344, 1, 86, 25, 2, 0, 0, 6));
            List.Add(new Name("Winston", "Clark", 345, 2, 87, 31, 5, 2, 1, 8));
            List.Add(new Name("Karl", "Richards", 346, 3, 87, 7, 1, 3, 1, 6));
            List.Add(new Name("Duane", "Flores", 347, 4, 87, 30, 0, 3, 0, 6));
            List.Add(new Name("Robert", "Mckinney", 348, 1, 87, 32, 0, 3, 0, 4));
            List.Add(new Name("Byron", "Schultz", 349, 2, 88, 13, 4, 0, 0, 2));
            List.Add(new Name("Arturo", "Brady", 350, 3, 88, 3, 4, 0, 0, 5));
            List.Add(new Name("Julio", "Soto", 351, 4, 88, 9, 2, 3, 0, 3));
            List.Add(new Name("Clifton", "Keller", 352, 1, 88, 33, 6, 3, 1, 1));
            List.Add(new Name("Carlton", "Murray", 353, 2, 89, 12, 0, 0, 1, 9));
            List.Add(new Name("Mario", "Sanchez", 354, 3, 89, 33, 3, 3, 0, 4));
            List.Add(new Name("Stephen", "Stevens", 355, 4, 89, 2, 1, 2, 1, 8));
            List.Add(new Name("Jim", "Floyd", 356, 1, 89, 3, 0, 3, 0, 7));
            List.Add(new Name("Perry", "Day", 357, 2, 90, 14, 6, 3, 0, 4));
            List.Add(new Name("Angel", "Ryan", 358, 3, 90, 9, 0, 1, 0, 9));
            List.Add(new Name("Benjamin", "Barrett", 359, 4, 90, 33, 4, 2, 1, 5));
            List.Add(new Name("Al", "Aguilar", 360, 1, 90, 8, 3, 0, 0, 5));
            List.Add(new Name("Dale", "Mclaughlin", 361, 2, 91, 19, 5, 1, 0, 4));
            List.Add(new Name("Lucas", "Perez", 362, 3, 91, 12, 6, 0, 1, 6));
            List.Add(new Name("Jeff", "Walton", 363, 4, 91, 22, 2, 0, 0, 4));
            List.Add(new Name("Ross", "Thornton", 364, 1, 91, 1, 4, 3, 1, 6));
            List.Add(new Name("Juan", "Mccormick", 365, 2, 92, 25, 6, 1, 1, 10));
            List.Add(new Name("Noel", "Hamilton", 366, 3, 92, 28, 2, 1, 1, 2));
            List.Add(new Name("Jerald", "Russell", 367, 4, 92, 10, 2, 3, 0, 0));
            List.Add(new Name("Arthur", "Woods", 368, 1, 92, 0, 5, 3, 1, 2));
            List.Add(new Name("Jean", "Harris", 369, 2, 93, 18, 2, 1, 0, 4));
            List.Add(new Name("Bobby", "Malone", 370, 3, 93, 29, 6, 3, 1, 8));
            List.Add(new Name("Damon", "Williamson", 371, 4, 93, 20, 1, 2, 0, 6));
            List.Add(new Name("Willie", "Clarke", 372, 1, 93, 20, 2, 3, 0, 1));
            List.Add(new Name("Jerome", "Underwood", 373, 2, 94, 22, 3, 2, 0, 9));
            List.Add(new Name("Stanley", "Cannon", 374, 3, 94, 25, 3, 1, 0, 8));
            List.Add(new Name("Wesley", "Harrington", 375, 4, 94, 15, 4, 1, 1, 6));
            List.Add(new Name("Forrest", "Hansen", 376, 1, 94, 21, 5, 0, 1, 1));
            List.Add(new Name("Franklin", "Lamb", 377, 2, 95, 29, 4, 2, 1, 8));
            List.Add(new Name("Austin", "Bush", 378, 3, 95, 19, 2, 2, 0, 0));
            List.Add(new Name("Wallace", "Pratt", 379, 4, 95, 2, 0, 3, 0, 8));
            List.Add(new Name("Gregg", "Hogan", 380, 1, 95, 30, 6, 3, 0, 7));
            List.Add(new Name("Harry", "Farmer", 381, 2, 96, 26, 3, 2, 0, 2));
            List.Add(new Name("Ignacio", "Briggs", 382, 3, 96, 6, 3, 2, 1, 4));
            List.Add(new Name("Toby", "Thomas", 383, 4, 96, 21, 0, 0, 1, 6));
            List.Add(new Name("Loren", "Rhodes", 384, 1, 96, 17, 1, 3, 1, 0));
            List.Add(new Name("Colin", "Franklin", 385, 2, 97, 32, 0, 2, 0, 4));
            List.Add(new Name("Charlie", "Simmons", 386, 3, 97, 14, 2, 3, 1, 7));
            List.Add(new Name("Lester", "Watkins", 387, 4, 97, 11, 5, 1, 1, 0));
            List.Add(new Name("Rogelio", "Haynes", 388, 1, 97, 13, 5, 3, 0, 4));
            List.Add(new Name("Geoffrey", "Rodgers", 389, 2, 98, 30, 0, 1, 1, 10));
            List.Add(new Name("Drew", "Ray", 390, 3, 98, 6, 1, 0, 1, 0));
            List.Add(new Name("Jose", "Martin", 391, 4, 98, 7, 2, 3, 1, 9));
            List.Add(new Name("Brett", "Perkins", 392, 1, 98, 1, 0, 1, 0, 2));
            List.Add(new Name("Roderick", "Burton", 393, 2, 99, 8, 2, 1, 0, 9));
            List.Add(new Name("Eddie", "Buchanan", 394, 3, 99, 21, 0, 1, 0, 2));
            List.Add(new Name("Calvin", "Collier", 395, 4, 99, 14, 2, 0, 1, 9));
            List.Add(new Name("Daniel", "Reed", 396, 1, 99, 20, 1, 2, 1, 5));
            List.Add(new Name("Justin", "Gordon", 397, 2, 100, 22, 0, 2, 1, 1));
            List.Add(new Name("Lamar", "Bryan", 398, 3, 100, 11, 5, 0, 1, 5));
            List.Add(new Name("Tyler", "Jacobs", 399, 4, 100, 16, 5, 3, 1, 1));
            // This is the last of the 400 entries, at index 399. List.Count is 400 when the loop
            // starts, and Random.Range(0, List.Count) covers indices 0 to 399. Its third integer,
            // 399 / 4 + 1 = 100, is the highest in the table.
            List.Add(new Name("Cedric", "Grant", 400, 1, 100, 23, 6, 3, 0, 0));

            // Runs only after every Add, so it sees the whole table. The thresholds are compared
            // with the index, not with any constructor argument, so an entry's territory follows
            // purely from where it sits in the list. The tests are ordered and each uses <, so
            // each index matches exactly one branch.
            for (int i = 0; i < List.Count; i++)
            {
                // Indices 0–159 give 160 entries (territory ranks 1–40) to the home territory,
                // 160–239 and 240–319 give 80 each, and 320–399 give the last 80, for 400 in all.
                if (i < 160)
                {
                    // Territory is set here, after each entry was constructed. The static
                    // constructor finishes this loop before any lookup method can run, so callers
                    // always receive entries with Territory already assigned.
                    List[i].Territory = GameState.HomeTerritory;
                }
                else if (i < 240)
                {
                    // Reached only when i is at least 160, because the first test failed, and
                    // below 240.
                    List[i].Territory = GameState.FirstOtherTerritory;
                }
                else if (i < 320)
                {
                    // Reached for indices 240 through 319, where both earlier tests have already
                    // failed.
                    List[i].Territory = GameState.SecondOtherTerritory;
                }
                else
                {
                    // Everything from index 320 on lands here, including any entries added beyond
                    // the current 400.
                    List[i].Territory = GameState.RivalTerritory;
                }
            }
        }
    }

    /// <summary>
    /// Looks up the entry whose Rank equals the given number after forcing that number into 1..100.
    /// Out-of-range input still yields a lookup instead of failing.
    /// </summary>
    public static Name GetByOutlawRank(int rank)
    {
        // Mathf.Clamp on ints keeps both bounds inclusive: rank 0 or -5 becomes 1, rank 150
        // becomes 100, and 37 stays 37. The caller's variable is unchanged, because the int
        // parameter is a copy.
        rank = Mathf.Clamp(rank, 1, 100);
        // List.Find scans from index 0 and returns the first entry whose Rank matches. Name is a
        // reference type, so it returns null when none matches. When several entries share a Rank,
        // this method only ever returns the earliest one in the table. The scan is linear and
        // visits up to 400 entries per call.
        return List.Find(n => n.Rank == rank);
    }

    /// <summary>
    /// Picks one entry uniformly at random from the whole roster. It keeps no memory of earlier
    /// picks, so repeated calls can return the same Name.
    /// </summary>
    public static Name RandomName()
    {
        // Unity's integer Random.Range excludes its upper bound, so with 400 entries the index
        // runs from 0 to 399 and each entry has a 1 in 400 chance. The draw uses
        // UnityEngine.Random's shared generator, so it advances the same sequence that other Unity
        // random calls use.
        return List[Random.Range(0, List.Count)];
    }

    /// <summary>
    /// Finds an entry by comparing its Full value with the given string.
    /// </summary>
    public static Name Get(string fullName)
    {
        // Returns the first entry in table order whose Full equals fullName, or null when none
        // matches. If Full is a string, == is an ordinal, case-sensitive comparison, so any
        // difference in case or in surrounding spaces makes the lookup miss.
        return List.Find(n => n.Full == fullName);
    }
	
	/// <summary>
	/// Tries to find a random entry the caller has not used yet and gives up after 1000 draws. It
	/// can therefore return null even while unused entries remain.
	/// </summary>
	public static Name RandomName(List<Name> usedNames)
	{
        // Stays null until a free candidate is found. The loop condition reads it, so the first
        // success ends the loop. If every attempt fails, it is returned as null, which callers
        // must handle.
        Name result = null;
        // Allows at most 1000 attempts, each an independent draw with replacement, so the same
        // used entry can come up more than once. With 399 of the 400 entries in usedNames, each
        // draw finds the free one with chance 1/400, and all 1000 miss it with probability
        // (399/400)^1000, about 0.08. With all 400 used, the result is always null.
        for (int i = 0; result == null && i < 1000; i++)
        {
            // Uses the same uniform draw as the parameterless RandomName, over indices 0 to
            // List.Count - 1.
            Name candidate = List[Random.Range(0, List.Count)];
            // List.Contains compares using Name's equality and scans usedNames linearly on every
            // attempt, so a long usedNames list makes each try cost more. A null usedNames throws
            // NullReferenceException on the first attempt.
            if (!usedNames.Contains(candidate))
            {
                // Setting result ends the loop at its next condition check, before i reaches 1000.
                result = candidate;
            }
        }
        // Returns the chosen entry, or null after 1000 failed draws. usedNames itself is not
        // modified, so the caller has to add the returned Name to it to stop later calls from
        // picking it again.
        return result;
	}
}
