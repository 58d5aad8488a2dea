/*
 * Declares a method attribute that carries a text label and an async flag. It also declares a
 * small three-level object graph whose properties all start with fixed default values, so a new
 * HelloWorldClass is fully filled in without further setup.
 */
using System;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels {
	[AttributeUsage(AttributeTargets.Method)]
	public class TestCodeAttribute : Attribute {

		public string Text { get; set; }
		public bool Async { get; set; }

		public TestCodeAttribute ( string text, bool async = false ) {
			Text = text;
			Async = async;
		}
	}

	// Our test model
	public class HelloWorldClass {
		public string Message { get; set; } = "Hello";
		public int Number { get; set; } = 12345;
		public HelloWorldDeepClass DeepClass { get; set; } = new HelloWorldDeepClass();
	}

	// a little deeper, but not much.
	public class HelloWorldDeepClass {
		public string Message { get; set; } = "Hello from the DEEP!";
		public int Number { get; set; } = 54321;
		public HelloWorldDeepDeepClass DeepDeep { get; set; } = new HelloWorldDeepDeepClass();
		/// <summary>
		/// Each initializer creates its own instance, so on a fresh object DeepDeep and
		/// DeepDeepDeep are two separate objects.
		/// </summary>
		public HelloWorldDeepDeepClass DeepDeepDeep { get; set; } = new HelloWorldDeepDeepClass();
	}

	public class HelloWorldDeepDeepClass {
		public string Message { get; set; } = "Hello from the DEEP DEEP!";
		public int Number { get; set; } = 54321;

	}
}
