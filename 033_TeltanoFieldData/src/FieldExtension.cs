/*
 * Extension methods on Field that copy fields, merge fields sharing client, farm and field names,
 * split a field into one field per adaptive-curve group, and clean vertex lists. Copies and merges
 * build new Field objects but keep point lists and point objects shared with the source, so
 * editing points in a result changes the input too. Splitting shares whole collections between the
 * source and its split fields. RemoveDuplicateOrInvalidVertices mutates the given fields in place,
 * while the other methods return new lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltano.Utils;

namespace Teltano.FieldData
{
    public static class FieldExtension
    {
        /// <summary>
        /// Creates a new Field and a new element object for each entry. The Points lists, ABLine A
        /// and B, and Flag Point are assigned by reference, not duplicated.
        /// </summary>
        public static Field CopyField(this Field fieldRef)
        {
            Field fieldOutput = new Field
            {
                ClientName = fieldRef.ClientName,
                FarmName = fieldRef.FarmName,
                FieldName = fieldRef.FieldName
            };

            foreach (ABLine abRef in fieldRef.ABLines)
            {
                ABLine ab = new ABLine
                {
                    A = abRef.A,
                    B = abRef.B,
                    Heading = abRef.Heading,
                    Length = abRef.Length,
                    Name = abRef.Name
                };
                fieldOutput.ABLines.Add(ab);
            }

            foreach (ABCurve abCurveRef in fieldRef.ABCurves)
            {
                ABCurve abCurve = new ABCurve
                {
                    Heading = abCurveRef.Heading,
                    Length = abCurveRef.Length,
                    Name = abCurveRef.Name,
                    Points = abCurveRef.Points
                };
                fieldOutput.ABCurves.Add(abCurve);
            }

            foreach (AdaptiveCurve adaptiveRef in fieldRef.Adaptives)
            {
                AdaptiveCurve adaptive = new AdaptiveCurve
                {
                    Group = adaptiveRef.Group,
                    Length = adaptiveRef.Length,
                    Name = adaptiveRef.Name,
                    Points = adaptiveRef.Points
                };
                fieldOutput.Adaptives.Add(adaptive);
            }

            foreach (Boundary boundaryRef in fieldRef.Boundaries)
            {
                Boundary boundary = new Boundary
                {
                    Area = boundaryRef.Area,
                    Name = boundaryRef.Name,
                    Passable = boundaryRef.Passable,
                    Points = boundaryRef.Points,
                    Rate = boundaryRef.Rate,
                    Type = boundaryRef.Type
                };

                fieldOutput.Boundaries.Add(boundary);
            }

            foreach (Headland headlandRef in fieldRef.Headlands)
            {
                Headland headland = new Headland
                {
                    BoundaryID = headlandRef.BoundaryID,
                    Name = headlandRef.Name,
                    Offset = headlandRef.Offset,
                    Points = headlandRef.Points,
                    Rate = headlandRef.Rate,
                    Type = headlandRef.Type
                };
                fieldOutput.Headlands.Add(headland);
            }

            foreach (Flag flagRef in fieldRef.Flags)
            {
                Flag flag = new Flag
                {
                    Name = flagRef.Name,
                    Point = flagRef.Point
                };

                fieldOutput.Flags.Add(flag);
            }

            return fieldOutput;
        }

        /// <summary>
        /// Copies each field through the single-field overload, keeping the input order.
        /// </summary>
        public static List<Field> CopyField(this List<Field> fields)
        {
            List<Field> fieldsOut = new List<Field>();
            foreach (Field field in fields)
            {
                var fieldOut = field.CopyField();
                fieldsOut.Add(fieldOut);
            }
            return fieldsOut;
        }

        /// <summary>
        /// Merge Fields with same Client/Farm/Field name
        /// </summary>
        /// <param name="LFields"></param>        
        /// <returns></returns>
        public static List<Field> MergeRepeatedFields(this List<Field> LFields)
        {
            // A call without arguments binds to this overload, which passes true, so only the last
            // duplicate's collections survive.
            return LFields.MergeRepeatedFields(true);
        }

        /// <summary>
        /// Merge Fields with same Client/Farm/Field name
        /// </summary>
        /// <param name="LFields"></param>
        /// <param name="keepLastRepeatedOnly">True, keeps only information of the repetead field elements, discarding the previous ones</param>
        /// <returns></returns>
        public static List<Field> MergeRepeatedFields(this List<Field> LFields, bool keepLastRepeatedOnly = true)
        {
            List<Field> allFields = new List<Field>();
            #region equalityComparer
            // Fields are grouped by their three names, compared through
            // EqualityComparerString.KeyComparer; the final order is set by the sort below.
            var grupos = LFields.GroupBy(o => new EqualityComparerString.GroupKey(o.ClientName, o.FarmName, o.FieldName), new EqualityComparerString.KeyComparer()).ToList();
            foreach (var grupo in grupos)
            {
                var quantFields = grupo.Count();
                // A group with one member is added as the same object. Larger groups are combined
                // into a new Field carrying the first member's names.
                if (quantFields > 1)
                {
                    var combinedFields = new Field();
                    combinedFields.ClientName = grupo.FirstOrDefault().ClientName;
                    combinedFields.FarmName = grupo.FirstOrDefault().FarmName;
                    combinedFields.FieldName = grupo.FirstOrDefault().FieldName;
                    for (int i = 0; i < quantFields; i++)
                    {
                        var field = grupo.ElementAt(i);
                        // With keepLastRepeatedOnly, each collection is cleared before the next
                        // member's items are added, so it ends equal to the last member's
                        // collection, even an empty one. Without it, the collections are
                        // concatenated in input order. For example, two "A/F/X" fields with 2 and
                        // 3 boundaries give 3 boundaries, or 5 when the flag is false.
                        if (keepLastRepeatedOnly && combinedFields.ABCurves.Count>0)
                            combinedFields.ABCurves.Clear();
                        combinedFields.ABCurves.AddRange(field.ABCurves);

                        if (keepLastRepeatedOnly && combinedFields.ABLines.Count>0)
                            combinedFields.ABLines.Clear();
                        combinedFields.ABLines.AddRange(field.ABLines);

                        if (keepLastRepeatedOnly && combinedFields.Adaptives.Count>0)
                            combinedFields.Adaptives.Clear();
                        combinedFields.Adaptives.AddRange(field.Adaptives);

                        if (keepLastRepeatedOnly && combinedFields.Flags.Count>0)
                            combinedFields.Flags.Clear();
                        combinedFields.Flags.AddRange(field.Flags);

                        if (keepLastRepeatedOnly && combinedFields.Boundaries.Count>0)
                            combinedFields.Boundaries.Clear();
                        combinedFields.Boundaries.AddRange(field.Boundaries);

                        if (keepLastRepeatedOnly && combinedFields.Headlands.Count>0)
                            combinedFields.Headlands.Clear();
                        combinedFields.Headlands.AddRange(field.Headlands);
                    }
                    allFields.Add(combinedFields);
                }
                else
                {
                    allFields.Add(grupo.FirstOrDefault());
                }
            }

            // Only an empty input leaves allFields empty; the input list is then used, and the
            // sort below still returns a new list.
            if (allFields.Count == 0)
                allFields = LFields;

            // The output is sorted by client, then farm, then field name, so it may not follow the
            // input order.
            allFields = allFields.OrderBy(x => x.ClientName).ThenBy(x => x.FarmName).ThenBy(x => x.FieldName).ToList();
            #endregion
            return allFields;
        }

        /// <summary>
        /// Split combined fields, with more than one group, into different fields
        /// </summary>
        /// <param name="LFields"></param>        
        /// <returns></returns>
        public static List<Field> SplitGroupsIntoUniqueFields(this List<Field> LFields)
        {
            // Fields without adaptive curves pass through as the same object. Otherwise the method
            // makes one new Field per distinct Group value, in key order, each holding only that
            // group's curves and sharing the other collections with the source.
            List<Field> fields = new List<Field>();
            foreach (var field in LFields)
            {
                // addedGroup is reset for each field, so names are de-duplicated only within one
                // field.
                List<string> addedGroup = new List<string>();
                if (field.Adaptives.Count == 0)
                {
                    fields.Add(field);
                    continue;
                }

                var groups = field.Adaptives.GroupBy(x => x.Group).OrderBy(x => x.Key).ToList();

                for (int ind = 0; ind < groups.Count; ind++)
                {
                    var group = groups[ind];
                    var groupKey = group.Key;
                    var curves = group.ToList();
                    // FindMostCommonName names the group from its curves; a null or empty result
                    // becomes "Multi".
                    var mostCommonName = curves.FindMostCommonName();
                    if (string.IsNullOrEmpty(mostCommonName))
                    {
                        mostCommonName = "Multi";
                    }
                    bool addedCurve = false;
                    if (!addedGroup.Contains(mostCommonName))
                    {
                        addedCurve = true;
                        addedGroup.Add(mostCommonName);
                    }
                    // The first group with a given name keeps it plain, and later groups with the
                    // same name get their key appended. For example, groups "01" and "02" both
                    // named "Soy" give "X_Soy" and "X_Soy 02". No suffix is added when there is a
                    // single group or the key is "00".
                    if (groups.Count > 1 && groupKey != "00" && !addedCurve)
                    {
                        mostCommonName += " " + groupKey;
                    }

                    Field fieldSplitted = new Field
                    {
                        Adaptives = curves,
                        ClientName = field.ClientName,
                        FarmName = field.FarmName,
                        FieldName = field.FieldName + "_" + mostCommonName,
                        ABCurves = field.ABCurves,
                        ABLines = field.ABLines,
                        Boundaries = field.Boundaries,
                        Flags = field.Flags,
                        Headlands = field.Headlands
                    };
                    fields.Add(fieldSplitted);
                }
            }

            return fields;
        }

        /// <summary>
        /// Cleans every point list of the field in place with RemoveDuplicate. Curves are only
        /// cleaned and never removed, while boundaries and headlands left without a usable polygon
        /// are dropped.
        /// </summary>
        public static void RemoveDuplicateOrInvalidVertices(this Field field)
        {
            List<Boundary> invalidBoundary = new List<Boundary>();
            List<Headland> invalidHeadland = new List<Headland>();
            foreach (var abCurve in field.ABCurves)
            {
                abCurve.Points = abCurve.Points.RemoveDuplicate(checkIfClosed: false, trim0: true);
            }

            foreach (var adaptive in field.Adaptives)
            {
                adaptive.Points = adaptive.Points.RemoveDuplicate(checkIfClosed: false, trim0: true);
            }

            foreach (var boundary in field.Boundaries)
            {
                boundary.Points = boundary.Points.RemoveDuplicate(checkIfClosed: true, trim0: false);
                // A list left null or with fewer than three points cannot form a polygon, so its
                // boundary is marked for removal.
                if (boundary.Points == null || boundary.Points.Count < 3)
                    invalidBoundary.Add(boundary);
            }

            foreach (var headland in field.Headlands)
            {
                headland.Points = headland.Points.RemoveDuplicate(checkIfClosed: true, trim0: false);
                if (headland.Points == null || headland.Points.Count < 3)
                    invalidHeadland.Add(headland);
            }

            // Removal happens after the loops because removing from a List while a foreach walks
            // it throws InvalidOperationException.
            foreach (var invalidInfo in invalidBoundary)
            {
                field.Boundaries.Remove(invalidInfo);
            }
            foreach (var invalidInfo in invalidHeadland)
            {
                field.Headlands.Remove(invalidInfo);
            }
        }

        /// <summary>
        /// Cleans each field in place through the single-field overload.
        /// </summary>
        public static void RemoveDuplicateOrInvalidVertices(this List<Field> fields)
        {
            foreach (var field in fields)
            {
                field.RemoveDuplicateOrInvalidVertices();
            }
        }
    }
}
