/*
 * Runs an action on each element of any sequence, in order and eagerly; for a List<T> variable,
 * List's own ForEach is chosen instead.
 */
using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Framework.Extensions
{
   public static class EnumerableExtensions
    {
       public static void ForEach<T>(this IEnumerable<T> items, Action<T> action) 
       {
           foreach (var item in items)
           {
               action.Invoke(item);
           }
       }
    }
}
