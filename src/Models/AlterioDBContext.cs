/*
 * Entity Framework context that exposes one DbSet per mapped entity, which the controllers query
 * and save through.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;

namespace telvoFen.Models
{
    public class AlterioDBContext : DbContext
    {
        public DbSet<tbCategory> Category { get; set; }
        public DbSet<tbCompany> Company { get; set; }
        public DbSet<tbExhibition> Exhibition { get; set; }
        public DbSet<tbNews> News { get; set; }
        public DbSet<tbProduct> Product { get; set; }
        public DbSet<tbRelax> Relax { get; set; }
        public DbSet<tbSubCategory> SubCategory { get; set; }
        public DbSet<tbVideo> Video { get; set; }
        public DbSet<vSubNavigation> SubNavigation { get; set; }
        public DbSet<tbFeatureEvent> Feature { get; set; }
        public DbSet<tbLink> Link { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // With the pluralizing convention, EF would map tbCategory to a table named
            // tbCategories; removing it makes every table name match its class name.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();
        }
    }
}
