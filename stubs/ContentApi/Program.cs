// Stand-in for the content API server: runs it where --urls says, e.g.
// dotnet run --project stubs/ContentApi -- --urls http://127.0.0.1:5080
ContentApi.ContentApiServer.Create(args).Run();
