namespace BackEnd.Tests.Reporting
{
  using System;
  using BackEnd.Tests.Olap;
  using selroTo.Api;

  /// <summary>
  /// Test fixture: the OlapServer stand-in with its sample database Sales opened through Factory.
  /// </summary>
  public sealed class SalesDatabase : IDisposable
  {
    private readonly OlapServerProcess server = new OlapServerProcess();

    public SalesDatabase()
    {
      Db = server.Open("Sales");
    }

    public Database Db { get; private set; }

    public string Host { get { return server.Host; } }

    public Cube Sales { get { return Db.Cubes["Sales"]; } }

    public void Dispose()
    {
      try
      {
        Db.Close();
      }
      finally
      {
        server.Dispose();
      }
    }
  }
}
