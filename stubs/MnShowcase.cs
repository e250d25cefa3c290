// Stand-in for the cross-promotion feed: the host fills the list (keys textName, url, image0...).
using System.Collections.Generic;

public static class MnShowcase {

	public static List<Dictionary<string, object>>	list	=	new List<Dictionary<string, object>>();

}
