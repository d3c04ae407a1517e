/*
 * Starts the web app with MVC and the CMS services, then adds the CMS scripts, routing, a
 * controller/action route and the CMS page endpoints.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace QuaraNo.Cms.Asset
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddControllersWithViews();
            builder.Services.AddCms();

            var app = builder.Build();
            app.UseCmsScripts();
            app.UseRouting();
            // Neither segment has a default, so a path needs both segments to match this route.
            app.MapControllerRoute("default", "{controller}/{action}");
            app.MapCmsPages();
            app.Run();
        }
    }
}
