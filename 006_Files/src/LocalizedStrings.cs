using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class LocalizedStrings
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal static ResourceManager GetResourceManager()
	{
		if (object.ReferenceEquals(resourceMan, (object)null))
		{
			ResourceManager resourceManager = new ResourceManager(EmbeddedStrings.DecodeString(-668379111), typeof(LocalizedStrings).Assembly);
			resourceMan = resourceManager;
		}
		return resourceMan;
	}

	internal static CultureInfo GetResourceCulture()
	{
		return resourceCulture;
	}

	internal static void SetResourceCulture(CultureInfo value)
	{
		resourceCulture = value;
	}

	internal static string ResourceString01()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378901), resourceCulture);
	}

	internal static string ResourceString02()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378923), resourceCulture);
	}

	internal static string ResourceString03()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378959), resourceCulture);
	}

	internal static string ResourceString04()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378979), resourceCulture);
	}

	internal static string ResourceString05()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378767), resourceCulture);
	}

	internal static string ResourceString06()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378786), resourceCulture);
	}

	internal static string ResourceString07()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378822), resourceCulture);
	}

	internal static string ResourceString08()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378842), resourceCulture);
	}

	internal static string ResourceString09()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378877), resourceCulture);
	}

	internal static string ResourceString10()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378655), resourceCulture);
	}

	internal static string ResourceString11()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378677), resourceCulture);
	}

	internal static string ResourceString12()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378708), resourceCulture);
	}

	internal static string ResourceString13()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378751), resourceCulture);
	}

	internal static string ResourceString14()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378526), resourceCulture);
	}

	internal static string ResourceString15()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378555), resourceCulture);
	}

	internal static string ResourceString16()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378588), resourceCulture);
	}

	internal static string ResourceString17()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378620), resourceCulture);
	}

	internal static string ResourceString18()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378398), resourceCulture);
	}

	internal static string ResourceString19()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378418), resourceCulture);
	}

	internal static string ResourceString20()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378452), resourceCulture);
	}

	internal static string ResourceString21()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378486), resourceCulture);
	}

	internal static string ResourceString22()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378250), resourceCulture);
	}

	internal static string ResourceString23()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378283), resourceCulture);
	}

	internal static string ResourceString24()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378309), resourceCulture);
	}

	internal static string ResourceString25()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378334), resourceCulture);
	}

	internal static string ResourceString26()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378355), resourceCulture);
	}

	internal static string ResourceString27()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378124), resourceCulture);
	}

	internal static string ResourceString28()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378145), resourceCulture);
	}

	internal static string ResourceString29()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378170), resourceCulture);
	}

	internal static string ResourceString30()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378207), resourceCulture);
	}

	internal static string ResourceString31()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668378232), resourceCulture);
	}

	internal static string ResourceString32()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668380045), resourceCulture);
	}

	internal static string ResourceString33()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668380070), resourceCulture);
	}

	internal static string ResourceString34()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668380104), resourceCulture);
	}

	internal static string ResourceString35()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668380124), resourceCulture);
	}

	internal static string ResourceString36()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668380160), resourceCulture);
	}

	internal static string ResourceString37()
	{
		return GetResourceManager().GetString(EmbeddedStrings.DecodeString(-668379928), resourceCulture);
	}
}
