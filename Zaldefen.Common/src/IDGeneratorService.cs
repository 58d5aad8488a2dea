namespace Zaldefen.Common
{
    /// <summary>
    /// Unique ID Generator service is a static class that returns a unique ID by calling the internal generator GetUniqueID
    /// You can change the implementation using the Initilize method.
    /// By default this generates unique IDs using the Snowflake algorithm.
    /// *THIS IS NOT A SINGLETON PATTERN SERVICE* and has not locking
    /// </summary>
	public static class IDGeneratorService
	{
		/// <summary>
		/// Built when the class is first used, so the parameterless Snowflake constructor and its
		/// machine-ID lookup run at that point.
		/// </summary>
		private static IUniqueIDGenerator _generator = new SnowflakeIDGenerator();

		/// <summary>
		/// Changes the UID generator implementation
		/// </summary>
		/// <param name="_mGenerator"></param>
		public static void Initilize(IUniqueIDGenerator _mGenerator)
		{
			// The assignment is unsynchronised, so callers on other threads may keep using the
			// previous generator for a while. A null argument is not rejected, and GenerateID then
			// throws.
			_generator = _mGenerator;
		}


		/// <summary>
		/// Generates a unique long using the rules ofg the currently assigned generator
		/// </summary>
		/// <returns>Unique ID</returns>
		public static long GenerateID()
		{
			return _generator.GetUniqueID();
		}
	}
}
