/*
 * Exercises the validation pipeline behaviour through a real MediatR container. Ping records in
 * Handled whether its handler ran. BuildMediator can optionally register two validators, one for
 * each property. One test expects the failures from both validators in a single exception, with
 * the handler skipped. The other expects a valid request, or any request when no validator is
 * registered, to reach the handler.
 */
using FenvoRix.OnSite.Infrastructure.Behaviours;
using FluentValidation;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace FenvoRix.OnSite.Infrastructure.Tests
{
    public class Ping : IRequest<string>
    {
        public string Name { get; set; }
        public int Count { get; set; }
        public bool Handled { get; set; }
    }

    public class PingHandler : IRequestHandler<Ping, string>
    {
        public Task<string> Handle(Ping request, CancellationToken cancellationToken)
        {
            // Setting this flag is how a test tells whether the behaviour let the request through
            // to the handler.
            request.Handled = true;
            return Task.FromResult(request.Name + ":" + request.Count);
        }
    }

    public class RequestValidationBehaviorTests
    {
        private static IMediator BuildMediator(bool withValidators)
        {
            var services = new ServiceCollection();
            services.AddMediatR(typeof(Ping).Assembly);
            services.AddTransient(typeof(IPipelineBehavior<,>), typeof(RequestValidationBehavior<,>));
            if (withValidators)
            {
                // These are two separate validators for the same request type. The first test
                // expects failures from both, so the behaviour must combine the results of every
                // registered validator.
                services.AddSingleton<IValidator<Ping>>(new InlineValidator<Ping> { v => v.RuleFor(p => p.Name).NotEmpty() });
                services.AddSingleton<IValidator<Ping>>(new InlineValidator<Ping> { v => v.RuleFor(p => p.Count).GreaterThan(0) });
            }
            return services.BuildServiceProvider().GetRequiredService<IMediator>();
        }

        [Fact]
        public async Task InvalidRequestThrowsEveryFailureAndSkipsTheHandler()
        {
            var request = new Ping { Name = "", Count = 0 };

            var exception = await Assert.ThrowsAsync<ValidationException>(() => BuildMediator(true).Send(request));

            // The test expects Name, from the first registered validator, before Count from the
            // second.
            Assert.Equal(new[] { "Name", "Count" }, exception.Errors.Select(e => e.PropertyName));
            Assert.False(request.Handled);
        }

        [Fact]
        public async Task ValidRequestOrNoValidatorReachesTheHandler()
        {
            Assert.Equal("a:1", await BuildMediator(true).Send(new Ping { Name = "a", Count = 1 }));
            // With no validator registered, the empty name and zero count pass straight to the
            // handler, which returns ":0".
            Assert.Equal(":0", await BuildMediator(false).Send(new Ping { Name = "", Count = 0 }));
        }
    }
}
