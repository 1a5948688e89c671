/*
 * Describes one document from the command line. Main wires a dependency-injection container with
 * MediatR, a validation pipeline behaviour, the path generator and the file-info repository, then
 * sends a DescribeDocumentQuery built from the fourth argument. The validator runs in the pipeline
 * before the handler, so an empty path never reaches the handler; the validation messages are
 * printed instead and the exit code is 1. The handler gathers the three prefixed locations, their
 * stripped forms and the active file's write time into one text.
 */
using FenvoRix.OnSite.Application.Common.Interfaces;
using FenvoRix.OnSite.Infrastructure;
using FenvoRix.OnSite.Infrastructure.Behaviours;
using FluentValidation;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace FenvoRix.OnSite.Example
{
    public class DescribeDocumentQuery : IRequest<string>
    {
        public string DocumentPath { get; set; }
    }

    public class DescribeDocumentQueryValidator : AbstractValidator<DescribeDocumentQuery>
    {
        public DescribeDocumentQueryValidator()
        {
            RuleFor(q => q.DocumentPath).NotEmpty();
        }
    }

    public class DescribeDocumentQueryHandler : IRequestHandler<DescribeDocumentQuery, string>
    {
        private readonly IDocumentFullFilePathGenerator m_PathGenerator;
        private readonly IFileInfoRepository m_FileInfoRepository;

        public DescribeDocumentQueryHandler(IDocumentFullFilePathGenerator pathGenerator, IFileInfoRepository fileInfoRepository)
        {
            m_PathGenerator = pathGenerator;
            m_FileInfoRepository = fileInfoRepository;
        }

        public Task<string> Handle(DescribeDocumentQuery request, CancellationToken cancellationToken)
        {
            var activePath = m_PathGenerator.PrependActiveDocumentDirectoryFilePath(request.DocumentPath);
            var onlinePath = m_PathGenerator.PrependOnlineDocumentDirectoryFilePath(request.DocumentPath);
            var offlinePath = m_PathGenerator.PrependOfflineDocumentDirectoryFilePath(request.DocumentPath);
            // Only the active location is looked up on disk. A null time is shown as "does not
            // exist", and any other time uses the round-trip "o" format.
            var lastWriteTimeUtc = m_FileInfoRepository.GetFileLastWriteTimeUtc(activePath);

            return Task.FromResult(
                $"Active: {activePath}\n" +
                $"Online: {onlinePath}\n" +
                $"Offline: {offlinePath}\n" +
                $"Online stripped: {m_PathGenerator.StripOnlinePathFromDirectory(onlinePath)}\n" +
                $"Offline stripped: {m_PathGenerator.StripOfflinePathFromDirectory(offlinePath)}\n" +
                $"Last write time (UTC): {lastWriteTimeUtc?.ToString("o") ?? "does not exist"}");
        }
    }

    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            var services = new ServiceCollection();
            services.AddMediatR(typeof(Program).Assembly);
            // Because it is registered as an open generic, the behaviour wraps every request type
            // sent through the mediator.
            services.AddTransient(typeof(IPipelineBehavior<,>), typeof(RequestValidationBehavior<,>));
            // The first three arguments are the active, online and offline directories, in that
            // order. Main needs at least four arguments, and the fourth is the document path.
            services.AddSingleton<IDocumentFullFilePathGenerator>(new DocumentFullFilePathGenerator(args[0], args[1], args[2]));
            services.AddSingleton<IFileInfoRepository, FileInfoRepository>();
            services.AddTransient<IValidator<DescribeDocumentQuery>, DescribeDocumentQueryValidator>();
            var mediator = services.BuildServiceProvider().GetRequiredService<IMediator>();

            try
            {
                Console.WriteLine(await mediator.Send(new DescribeDocumentQuery { DocumentPath = args[3] }));
                return 0;
            }
            catch (ValidationException exception)
            {
                foreach (var error in exception.Errors)
                {
                    Console.WriteLine(error.ErrorMessage);
                }
                return 1;
            }
        }
    }
}
