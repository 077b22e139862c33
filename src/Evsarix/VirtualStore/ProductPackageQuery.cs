/*
 * Fluent builder for a product-package query. Sections and PackageIds append values and return the
 * same instance for chaining. ToHastable wraps both lists as {"query": {"sections": [...],
 * "packageIds": [...]}}, which VirtualStore.QueryProductPackages encodes as JSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Evsarix.VirtualStore
{
	public class ProductPackageQuery
	{
		private readonly List<string> sections = new List<string> ();
		private readonly List<string> packageIds = new List<string> ();

		public ProductPackageQuery ()
		{

		}
		
		public ProductPackageQuery Sections ( params string[] secs)
		{
			// Duplicates are skipped across calls and within one call, and first-seen order is
			// kept. For example, Sections("a","b") and then Sections("b","c") stores a, b, c.
			foreach (string section in secs){
				if (!sections.Contains(section)){
					sections.Add(section);
				}
			}
			return this;
		}
		
		
		public ProductPackageQuery PackageIds (params string[] packageId)
		{
			foreach (string package in packageId){
				if (!packageIds.Contains(package)){
					packageIds.Add(package);
				}
			}
			return this;
		}

		public Hashtable ToHastable () {
			Hashtable ht = new Hashtable();
			// Copies into ArrayLists. An empty query still carries both keys, each holding an
			// empty list.
			ArrayList sec = new ArrayList();
			ArrayList pkgId = new ArrayList();

			foreach (string section in sections){
				sec.Add(section);
			}

			foreach (string packageId in packageIds){
				pkgId.Add(packageId);
			}

			ht["sections"] = sec;
			ht["packageIds"] = pkgId;

			Hashtable query = new Hashtable();
			query["query"] = ht;

			return query;
		}

		/// <summary>
		/// Returns the live internal list, so changes made through it alter this query and bypass
		/// the duplicate check.
		/// </summary>
		public List<string> GetSections() {
			return sections;
		}

		public List<string> GetPackageIds() {
			return packageIds;
		}

		public override string ToString ()
		{
			return string.Format ("[ProductPackageQuery Sections = {0}, PackageIds = {1}]", string.Join(" ", sections.ToArray()), string.Join(" ", packageIds.ToArray()));
		}
	}
}
