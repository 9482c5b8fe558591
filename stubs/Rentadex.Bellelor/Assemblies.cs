// Stand-in for the maker's Rentadex.Bellelor.Assemblies library: only the members CatCommon calls.
using System.Reflection;

namespace Rentadex.Bellelor.Assemblies
{
    public static class AssemblyExtensions
    {
        /// <summary>The assembly's product name (its AssemblyProduct attribute), or its simple name when it has none.</summary>
        public static string GetProductName(this Assembly assembly)
        {
            var product = assembly.GetCustomAttribute<AssemblyProductAttribute>();
            return string.IsNullOrEmpty(product?.Product) ? assembly.GetName().Name : product.Product;
        }
    }
}
