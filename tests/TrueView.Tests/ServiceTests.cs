/*
 * Checks that Service and Product flip Enabled and publish a matching toggle message on start and
 * on disposal, and how Addon loads talvavel.dll from the test output folder with a key.
 */
using System;
using System.IO;
using TalvaVel.Common.Messages;
using TalvaVel.Common.Utilities;
using Xunit;

namespace TalvaVel.TrueView.Tests;

public class ServiceTests
{
    private static readonly string ModulePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "talvavel.dll");

    [Fact]
    public void ServiceRunsTheModuleUntilDisposed()
    {
        bool? published = null;
        // Publisher has no unsubscribe, so this handler stays for the rest of the run; it records
        // the last Enabled value sent.
        Publisher<ServiceToggled>.Subscribe(message => published = message.Enabled);

        var service = Service.Initiate(ModulePath, "trueview", null);
        Assert.True(Service.Enabled);
        Assert.True(published);

        service.Dispose();
        Assert.False(Service.Enabled);
        Assert.False(published);
    }

    [Fact]
    public void ProductIsEnabledUntilDisposed()
    {
        bool? published = null;
        Publisher<ProductToggled>.Subscribe(message => published = message.Enabled);

        var product = Product.Initiate(null);
        Assert.True(Product.Enabled);
        Assert.True(published);

        product.Dispose();
        Assert.False(Product.Enabled);
        Assert.False(published);
    }

    [Fact]
    public void AddonReadsAnIdThatFollowsTheKey()
    {
        string first;
        using (var addon = new Addon(ModulePath, "first"))
        {
            first = addon.Id;
        }
        using (var addon = new Addon(ModulePath, "second"))
        {
            // Both ids are 16 characters, and different keys give different ids.
            Assert.Equal(16, first.Length);
            Assert.Equal(16, addon.Id.Length);
            Assert.NotEqual(first, addon.Id);
        }
    }

    [Fact]
    public void AddonRefusesAnEmptyKeyAndAMissingModule()
    {
        Assert.Throws<InvalidOperationException>(() => new Addon(ModulePath, ""));
        // /proc/self/maps lists the files mapped into this Linux process, so the module must not
        // stay loaded after the refused key.
        Assert.DoesNotContain("talvavel.dll", File.ReadAllText("/proc/self/maps"));
        // A path with no file behind it gives DllNotFoundException.
        Assert.Throws<DllNotFoundException>(() => new Addon(ModulePath + ".missing", "trueview"));
    }
}
