/*
 * An application exception that carries a TestResult: the parameterless constructor sets AbortAll,
 * the other stores the result it is given, and Result can be changed later.
 */
using System;

namespace CSShell
{
	/// <summary>
	/// Testing-specific exceptions.
	/// </summary>
	public class TestException : System.ApplicationException
	{
		private TestResult m_Result = TestResult.NotRun;
		public TestException() : base()
		{
			m_Result = TestResult.AbortAll;
		}
		public TestException(TestResult Result)
		{
			m_Result = Result;
		}
		public TestResult Result
		{
			get
			{
				return m_Result;
			}
			set
			{
				m_Result = value;
			}
		}
	}
}
