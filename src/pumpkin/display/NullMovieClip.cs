/*
 * MovieClip subclass whose second constructor clears _initComplete and then starts loading from
 * the given URI string, wrapped in a SwfURI.
 */
using System;
using pumpkin.display;
using pumpkin.geom;
using pumpkin.events;
using pumpkin.media;
using pumpkin.net;
using pumpkin.system;
using pumpkin.swf;
using pumpkin.utils;

using UnityEngine;

namespace pumpkin.display {
	public class NullMovieClip: MovieClip {
		
		
		public NullMovieClip()
		
		{}
		
		public NullMovieClip(String p_imgUri)
			
		{
			_initComplete = false;
			
			initUri(new SwfURI(p_imgUri));
		}
	}
	
}
